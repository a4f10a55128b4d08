/*
 * Shrinks the object's x scale by 0.01 per frame from 1, with y fixed at 200, and destroys it once
 * x reaches zero, after roughly 100 frames.
 */
using UnityEngine;

public class marker_debug : MonoBehaviour {

	private float this_scale_x;
	private float this_scale_y;

	void Start () {

		this_scale_x = 1f;
		this_scale_y = 200f;

	}
	
	// Update is called once per frame
	void Update () {


		this_scale_x = this_scale_x - 0.01f;


		this.transform.localScale = new Vector3 (this_scale_x, this_scale_y, 1f);


		if(this_scale_x <= 0f){
			
			Destroy(this.gameObject);

		}


	}
}
