/*
 * Drives the master audio mixer's exposed volume parameters every frame. Master, background and
 * game levels are eased toward targets set by the public methods, while submenu and detail levels
 * are written directly. Values are mixer levels in decibels, with -80 as the lowest.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AUDIO_master_volume_controller : SceneSingleton<AUDIO_master_volume_controller> {
    
    // constants for different sounds
    public static int background_drone_volume_menu = -10;
    public static int background_drone_volume_game = -25;

    public AudioMixer mixer_master;

    float volume_game;
    float volume_game_target;
    float volume_master;
    float volume_master_target;
    float volume_submenu = -80;
    float volume_submenu_target = -80;
    float volume_max_submenu = -15;
    float volume_background = -10;
    float volume_background_target = -10;
    float volume_details = -80;
    float volume_max_details = -20;

    /// <summary>
    /// Speeds are per frame, so fade durations depend on frame rate; at 0.5 a master mute from 0 to
    /// -70 takes 140 frames.
    /// </summary>
    float speed_vol_change_background = 0.5f;
    float speed_vol_change_submenu = 3f;
    float speed_vol_change_game = 30f;
    

    void Start()
    {
        mixer_master.SetFloat("ui_details_volume", volume_details); // detail ui volume
    }

    public void mute_master()
    {
        volume_master_target = -70;
    }

    public void unmute_master()
    {
        volume_master_target = 0;
    }

    public void change_background_vol(int new_vol)
    {
        volume_background_target = new_vol;
    }
    
    public void change_game_vol(int new_vol)
    {
        volume_game_target = new_vol;
    }

    public void change_submenu_vol_target(int new_vol)
    {
        volume_submenu_target = new_vol;
    }

    /// <summary>
    /// Maps a 0 to 1 fraction linearly onto -80 to volume_max_submenu: 0 gives -80, 1 gives -15 and
    /// 0.5 gives 0.5 * 65 - 80 = -47.5.
    /// </summary>
    public void change_submenu_vol(float new_vol)
    {
        volume_submenu = (new_vol * (80 + volume_max_submenu) - 80);
    }

    /// <summary>
    /// Same mapping with a ceiling of -20: 1 gives -20 and 0.5 gives -50.
    /// </summary>
    public void change_details_vol(float new_vol)
    {
        volume_details = (new_vol * (80 + volume_max_details) - 80);
    }

    /// <summary>
    /// Master and background step by a fixed 0.5 toward their targets. Targets arrive as ints and
    /// the values start on whole numbers, so each lands exactly on its target instead of
    /// overshooting back and forth.
    /// </summary>
    void Update ()
    {
        // smooth out master volume change
        if (volume_master > volume_master_target)
        {
            volume_master -= speed_vol_change_background;
        }
        if (volume_master < volume_master_target)
        {
            volume_master += speed_vol_change_background;
        }
        mixer_master.SetFloat("master_vol", volume_master);


        // smooth out background volume change
        if (volume_background > volume_background_target)
        {
            volume_background -= speed_vol_change_background;
        }
        if (volume_background < volume_background_target)
        {
            volume_background += speed_vol_change_background;
        }
        mixer_master.SetFloat("background_vol",volume_background);

        // smooth out game volume change
        volume_game = volume_game + ((volume_game_target - volume_game) / speed_vol_change_game);
        // game_vol is eased exponentially instead, closing 1/30 of the remaining gap each frame.
        // From 0 toward -25 the first frame gives about -0.83, and the value approaches the target
        // without reaching it exactly.
        mixer_master.SetFloat("game_vol", volume_game);

        mixer_master.SetFloat("submenu_vol", volume_submenu);

        mixer_master.SetFloat("ui_details_volume", volume_details);

    }
}
