using UnityEngine;

//this whole class is redundent but maybe I want to make use of AudioSettings.dspTime and playScheduled()
//anyway, this just tests out some ideas with code
public class audio_tests : MonoBehaviour
{
	public AudioSource audio_snare;			//beat track broken down into nice peices
	public AudioSource audio_cymbal;
	
	private double start_time;  			//the latency stuff is probably unnessesary, but important to learn now anyway
	private double current_time;
	
	private double next_sound_snare;     	//next time to play
	private double next_sound_cymbal;

	void Start(){
		// dspTime is the audio system's own clock in seconds, kept as a double; PlayScheduled
		// times are given on this clock.
		start_time = AudioSettings.dspTime; //this is how we do it, this is ref to when the whole thing started
		next_sound_snare = start_time + 1f; //1 second away from start_time, currently has no meaning
		next_sound_cymbal = start_time + 1f;
	}
	
	int fixed_frame_count = 0;
	void FixedUpdate(){
		fixed_frame_count ++;
		// Inside FixedUpdate, Time.time returns the fixed-step time, so successive lines differ by
		// the fixed timestep.
		print("fixed frame count = " + fixed_frame_count + " : audio time = " + Time.time);
		
	}


	double time = 0f;

	
}
