using UnityEngine;

public class AUDIO_TIME_SETTER : SceneSingleton<AUDIO_TIME_SETTER>
{
   /// <summary>
   /// Static, so other scripts can read the next scheduled beat time on the DSP clock.
   /// </summary>
   public static double next_sample_time;
    double start_time;
    double current_time;
    double time_per_segment;
    public static int active_audio_segment;
    int segment_adder;
    int segment_offset; //OFFSET
    public static int fixed_frame_count;
    int sample_delay;
    double time_delay_offest;

    public double time_at_paused_start;
    public double time_to_add;


    void Awake()
    {
        // Stored as a double but comes from a float literal, so it is not exactly 0.18.
        time_per_segment = 0.18f;
        reset_audio_timer();
    }

    void OnDestory()
    {
        print("DESTROYED THE AUDIO 11111111111111111111111111111111111111111111111111111");
    }

    public void pause_audio_timer(bool currently_paused)
    {
        if (currently_paused == true)
        {
            time_at_paused_start = AudioSettings.dspTime;
        }
        if (currently_paused == false)
        {
            // The time spent paused is added to the next beat time, so beats resume from where
            // they stopped rather than bunching up.
            time_to_add = AudioSettings.dspTime - time_at_paused_start; //diff in time between when paused and unpaused

            next_sample_time += time_to_add; //adds thetime equal t the pause to the next sample time keeps it in sync
        }
    }

   public void reset_audio_timer()
    {
        segment_adder = 0;
        fixed_frame_count = 0;
        time_delay_offest = -0.1f;
        // Schedules the first beat one segment ahead, started 0.1 s early.
        next_sample_time = AudioSettings.dspTime + time_per_segment + time_delay_offest;
        active_audio_segment = 0;
        time_at_paused_start = 0;
    }

    void OnPauseEvent(PauseEvent evt)
    {
        if (evt.paused == true)
        {
            time_at_paused_start = AudioSettings.dspTime;
            print("DID THIS PAUSEY BIT 1");
        }
        if (evt.paused == false)
        {
            time_to_add = AudioSettings.dspTime - time_at_paused_start; //diff in time between when paused and unpaused

            next_sample_time += time_to_add; //adds thetime equal t the pause to the next sample time keeps it in sync
            print("DID THIS PAUSEY BIT 2");
        }
    }
    void FixedUpdate()
    {
        fixed_frame_count += 1;
        current_time = AudioSettings.dspTime;
        // The segment advances on physics steps, not the DSP clock; 18 steps at Unity's default
        // 0.02 s is 0.36 s, while next_sample_time moves only 0.18.
        if (fixed_frame_count == 18)
        { // every 18 fixed frames move on to the next segment
            next_sample_time += time_per_segment;
            segment_adder += 1;
            // Wraps into a 32-step bar.
            active_audio_segment = (segment_adder % 32);
            if(active_audio_segment < 0)
            { active_audio_segment = 0; }
            fixed_frame_count = 0;
        }
    }
}
