/*
 * Fades a tutorial tap icon in and, for type 2, moves it in a loop around its start. set_up sets
 * the fade delay in 60ths of a second: type 0 waits one second, type 2 a sixth, others none.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class tutorial_tap_icon_controller : MonoBehaviour
{
	float timer1;
	float timer2;
	int pulsing_alpha;

	CanvasGroup this_canvas;

	int this_type;
	float this_x;
	float this_y;

	float this_start_x;
	float this_start_y;

	int alpha_delay;

	// Use this for initialization
	void Start()
	{
		this_canvas = GetComponent<CanvasGroup>();
		this_canvas.alpha = 0f;

		this_start_x = transform.position.x;
		this_start_y = transform.position.y;

	}

	public void set_up(int type)
	{
		this_type = type;

		if (this_type == 0)
		{
			alpha_delay = 60;
		}

		if (this_type == 2)
		{
			alpha_delay = 10;
			
		}
	}

	// Update is called once per frame
	void Update()
	{
		timer1 = timer1 + Time.deltaTime * 60;

		if (timer1 > alpha_delay)
		{
			this_canvas.alpha = this_canvas.alpha + 0.05f;
		}

		if (this_type == 2)
		{
			// timer2 grows per frame, not per second, so the loop's speed follows frame rate; x
			// and y swing up to 80 around the start, shifted 10 right and 10 down.
			timer2 = timer2 + 0.07f;
			this_x = Mathf.Sin(timer2) * 80;
			this_y = Mathf.Sin(timer2 + 5) * 80;

			transform.position = new Vector3(this_start_x + this_x + 10, this_start_y + this_y - 10, 0);
		}
	}
}
