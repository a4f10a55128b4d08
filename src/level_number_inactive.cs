/*
 * Fades this object's CanvasGroup in and then out by counting frames, then destroys the object.
 * Alpha rises 0.1 per frame until it reaches 1 or the count reaches 50, falls by 0.1 per frame
 * after 50, and the object is destroyed once the count passes 100.
 */
using UnityEngine;

// useless class?
public class level_number_inactive : MonoBehaviour {

	public GameObject this_object;
	CanvasGroup this_canvas_group;
	public int timer_hide_delay;


	float this_alpha;
	int switch_state;
	// Use this for initialization
	void Start () {

		this_object = gameObject;

		this_canvas_group = this_object.GetComponent<CanvasGroup>();
		this_canvas_group.alpha = 0f;
		
	}
	
	// Update is called once per frame
	void Update () {
		timer_hide_delay++;

		if(timer_hide_delay > 100)
		{
			Destroy(this_object);
		}

		// At a count of exactly 50, neither fade branch runs, so alpha holds for that frame.
		if(timer_hide_delay < 50 && this_alpha < 1)
		{
			this_alpha += 0.1f;
		}
		if(timer_hide_delay > 50)
		{
			this_alpha -= 0.1f;
		}

		this_canvas_group.alpha = this_alpha;
		
	}
}
