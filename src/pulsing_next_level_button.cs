/*
 * Pulses an object's scale in time with the audio. While pulse_now is on, each change of the
 * active audio segment to one that is 3 mod 8 ramps the extra scale from 0.1 up to max_pulse_size,
 * then eases it back toward 0.1. start_pulsing and stop_pulsing only decide whether new beats can
 * trigger a pulse.
 */
using UnityEngine;

public class pulsing_next_level_button : MonoBehaviour
{
	private float pulsing_scale;

	private float pulsing_scale_target;

	private bool get_larger;

	public float timer1;

	private bool start_pulse;

	public float max_pulse_size;

	private double previous_time_setter_count;

	public int audio_segment;

	private float this_scale;

	public GameObject this_object_image;

	public bool pulse_now;

	public float local_scale_multiplier;

	private float angle_in_degrees;

	private void Start()
	{
		this.this_scale = base.transform.localScale.x;
		this.pulsing_scale = 0.1f;
		this.pulsing_scale_target = 0.1f;
	}

	private void Update()
	{
		// Comparing with the previous frame's segment fires once per segment change rather than
		// every frame. Segments 3, 11 and 19 trigger.
		if (AUDIO_TIME_SETTER.active_audio_segment != this.previous_time_setter_count && AUDIO_TIME_SETTER.active_audio_segment % 8 == 3 && this.pulse_now)
		{
			this.start_pulse = true;
		}
		this.previous_time_setter_count = AUDIO_TIME_SETTER.active_audio_segment;
		if (this.start_pulse)
		{
			this.pulsing_scale_target = this.max_pulse_size;
			this.get_larger = true;
			this.start_pulse = false;
		}
		if (this.pulsing_scale < this.pulsing_scale_target && this.get_larger)
		{
			// Each frame at 60 fps adds 10% of the peak, so the peak is reached in about ten
			// frames.
			this.pulsing_scale += 0.1f * this.pulsing_scale_target * (Time.deltaTime * 60f);
		}
		if (this.pulsing_scale >= this.pulsing_scale_target && this.get_larger)
		{
			this.get_larger = false;
			this.pulsing_scale_target = 0.1f;
		}
		if (this.pulsing_scale > this.pulsing_scale_target && !this.get_larger)
		{
			// Each frame at 60 fps removes 3% of the remaining excess, so the scale approaches 0.1
			// without reaching it.
			this.pulsing_scale -= 0.03f * (this.pulsing_scale - this.pulsing_scale_target) * (Time.deltaTime * 60f);
		}
		base.transform.localScale = new Vector3(this.this_scale + this.pulsing_scale, this.this_scale + this.pulsing_scale, 1f);
	}

	public void start_pulsing()
	{
		this.pulse_now = true;
	}

	public void stop_pulsing()
	{
		this.pulse_now = false;
	}
}
