/*
 * Makes an object jitter around the position it held at Start, with a shake that widens each
 * frame.
 */
using UnityEngine;

public class congrats_shake_explode : MonoBehaviour
{
	private int timer1;
	private int unlock_complete = 50;
	private float shake_x;
	private float shake_y;
	private float this_x_pos;
	private float this_y_pos;
	private float shake_range;
	public  GameObject parent;
	
	// Initialization
	void Start () {
		//find position to return back to...
		this_x_pos = transform.position.x;
		this_y_pos = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// The range grows by 0.1 per frame with no cap, reaching ±5 after 50 frames.
		shake_range = shake_range + 0.1f;
		shake_x = Random.Range (-shake_range, shake_range);
		shake_y = Random.Range (-shake_range, shake_range);
		// The offset is applied to the recorded start position, not the previous frame's position,
		// and z is always set to 1.
		transform.position = new Vector3 (this_x_pos+shake_x, this_y_pos+shake_y,1);
	}
}
