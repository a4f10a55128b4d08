/*
 * Fades a pop-up's CanvasGroup in by 0.2 per frame until fade_out is called, then fades it out at
 * the same rate and destroys the object once alpha reaches 0. A fade-out starts from whatever
 * alpha the fade-in had reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class alpha_pop_ups : MonoBehaviour {

    private CanvasGroup this_canvas;
    private float this_alpha = 0;
    private bool fade_out_now;

    void Start ()
    {
        this_canvas = GetComponent<CanvasGroup>();
    }

    public void fade_out()
    {
        fade_out_now = true;
    }

    void Update ()
    {
        if(!fade_out_now && this_alpha < 1)
        {
            this_alpha += 0.2f;
        }

        if(fade_out_now)
        {
            this_alpha -= 0.2f;

            if(this_alpha <= 0)
            {
                Destroy(gameObject);
            }
        }

        this_canvas.alpha = this_alpha;
		
	}
}
