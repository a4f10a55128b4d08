/*
 * Shows the CanvasGroup only while the z rotation is below 30 or above 330 degrees, within 30 of
 * upright; otherwise alpha is 0.
 */
using UnityEngine;

public class offscreen_disable : MonoBehaviour {

	CanvasGroup trans;
	private int angle_left;
	private int angle_right;

	void Start () {
		trans = this.GetComponent <CanvasGroup> ();
		angle_left = 30;
		angle_right = 330;
	}


	void Update () {

		if (transform.rotation.eulerAngles.z < angle_left | transform.rotation.eulerAngles.z > angle_right) {

			trans.alpha = 1;

		} else {

			trans.alpha = 0;

		}


	}



}
