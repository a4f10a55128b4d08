/*
 * Holds a CanvasGroup fully visible for 30 frames, then lowers alpha by 0.05 per frame. It
 * destroys the object once alpha falls to about 0.1, roughly 18 frames later.
 */
using UnityEngine;
using UnityEngine.UI;

public class alpha_fade_out : MonoBehaviour {

    private float this_alpha;
    CanvasGroup trans;

    int temp_timer;
    float pos_y;
    
    void Start ()
    {
        this_alpha = 1;
        trans = GetComponent<CanvasGroup>();

        trans.alpha = this_alpha;

        pos_y = transform.position.y;
    }


    void Update()
    {
        temp_timer++;

        if (this_alpha > 0 && temp_timer > 30)
        {
            this_alpha -= 0.05f;
            trans.alpha = this_alpha;
        }

        if (this_alpha <= 0.1f)
        {
            Destroy(gameObject);
        }
    }
}
