using UnityEngine;
using UnityEngine.UI;


public class network_busy_popup :  SceneSingleton<network_busy_popup> {


	public GameObject this_popup;
	public CanvasGroup this_canvasgroup;
	private float this_alpha;
	private int timer1;


	public bool show_popup;


	void Start () {
		this_canvasgroup.alpha = 0;
	}


	void Update () {

		if (show_popup) {

			timer1++;

			//----- BIT OF DELAY ON CREATE TO AVOID US HIDING THE POPUP -----//
			if (this_alpha < 1f && timer1 > 1) {
				this_alpha = this_alpha + 0.1f;
				this_canvasgroup.alpha = this_alpha;
			}

		}


		if (!show_popup) {

			//---- DECAY ALPHA ----//
			if (this_alpha > 0) {
				this_alpha = this_alpha - 0.1f;
			}

			this_canvasgroup.alpha = this_alpha;

			//---- ON TRANSITION END, DISABLE THE LOADING POPUP ----//
			if (this_alpha <= 0f) {
				NetworkPrompt.Instance.disable_loading_popup ();
				this_alpha = 0;
			}


		}

	}



	public void show_network_busy () {

		show_popup = true;
		timer1 = 0;

	}


	public void hide_network_busy () {

		show_popup = false;
		timer1 = 0;

	}




}
