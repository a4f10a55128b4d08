/*
 * Plays the menu's sound through several AudioSources: one effects source shared by every one-shot
 * sound, a background drone started in Start, a submenu drone chosen by index, and a details drone
 * for the achievement menu. Callers pitch-shift the two drones from a rotation speed. The coin
 * purchase sound is not played when requested. play_buy_money_sound only arms a frame counter that
 * Update uses to play it, so a later one-shot call replaces its clip on the shared source.
 */
using UnityEngine;

public class AUDIO_UI_play_controller : SceneSingleton<AUDIO_UI_play_controller>
{

    [SerializeField] AudioSource UI_sound_effects = null;
    [SerializeField] AudioSource UI_background = null;
    [SerializeField] AudioSource UI_submenu_drone = null;
    [SerializeField] AudioSource UI_details_drone = null;
    [SerializeField] AudioSource UI_buttons_sounds = null;


    [SerializeField] AudioClip unlock_world = null;
    [SerializeField] AudioClip unlock_generic = null;
    [SerializeField] AudioClip buy_money = null;
    [SerializeField] AudioClip win_challenge = null;
    [SerializeField] AudioClip drone_01 = null;
    [SerializeField] AudioClip submenu_clip_1 = null;
    [SerializeField] AudioClip submenu_clip_2 = null;
    [SerializeField] AudioClip submenu_clip_3 = null;
    [SerializeField] AudioClip submenu_clip_4 = null;
    [SerializeField] AudioClip submenu_clip_5 = null;
    [SerializeField] AudioClip achievement_clip_1 = null;
    [SerializeField] AudioClip button_clip_1 = null;
    [SerializeField] AudioClip start_game = null;
    [SerializeField] AudioClip complete_world = null;

    // COINS
    private bool play_coins;
    private int number_coin_samples;
    private int coin_samples_played = 0;
    private int coin_timer = 0;
    private int coin_timer_imterval = 0;


    void Start()
    {
        UI_background.clip = drone_01;
        UI_background.Play();
    }

    public void play_start_game_intro()
    {
        UI_sound_effects.clip = start_game;
        // Pitch is reset to 1 here because the coin sound may have left the shared effects source
        // at 0.75 or 0.5.
        UI_sound_effects.pitch = 1;
        UI_sound_effects.Play();
    }

    public void play_unlock_world_sound()
    {
        UI_sound_effects.clip = unlock_world;
        UI_sound_effects.pitch = 1;
        UI_sound_effects.Play();
    }

    public void play_unlock_generic_sound()
    {
        UI_sound_effects.clip = unlock_generic;
        UI_sound_effects.pitch = 1;
        UI_sound_effects.Play();
    }

    public void play_buy_money_sound(int quantity)
    {
        play_coins = true;
        // Larger purchases sound lower. Under 1000 plays at pitch 1, 1000 to 9999 at 0.75, and
        // 10000 or more at 0.5, so 2500 coins gives 0.75.
        if (quantity < 1000) UI_sound_effects.pitch = 1;
        if (quantity >= 1000 && quantity < 10000) UI_sound_effects.pitch = 0.75f;
        if (quantity >= 10000) UI_sound_effects.pitch = 0.5f;

        coin_timer_imterval = 10;
        // Starting the counter at the interval makes the first Update after this call play the
        // clip at once, not ten frames later.
        coin_timer = coin_timer_imterval;
        coin_samples_played = 0;
        UI_sound_effects.clip = buy_money;
    }
    public void play_win_challenge_sound()
    {
        UI_sound_effects.clip = win_challenge;
        UI_sound_effects.pitch = 1;
        UI_sound_effects.Play();
    }
    public void play_achievment_menu_sound()
    {
        UI_details_drone.clip = achievement_clip_1;
        UI_details_drone.Play();
    }
    public void play_complete_world_sound()
    {
        UI_sound_effects.clip = complete_world;
        UI_sound_effects.pitch = 1;
        UI_sound_effects.Play();
    }
    public void play_button_click(int type)
    {
    }
    /// <summary>
    /// Indices 5 and 6 both use the fifth clip and 7 stops the drone. Any other number replays
    /// whatever clip was last set. With play false the drone stops whatever the index.
    /// </summary>
    public void play_submenu_drone_sound_sound(int audioclip_index, bool play)
    {
        if (play)
        {
            if (audioclip_index == 1) UI_submenu_drone.clip = submenu_clip_1;
            if (audioclip_index == 2) UI_submenu_drone.clip = submenu_clip_2;
            if (audioclip_index == 3) UI_submenu_drone.clip = submenu_clip_3;
            if (audioclip_index == 4) UI_submenu_drone.clip = submenu_clip_4;
            if (audioclip_index == 5) UI_submenu_drone.clip = submenu_clip_5;
            if (audioclip_index == 6) UI_submenu_drone.clip = submenu_clip_5;
            if (audioclip_index == 7) UI_submenu_drone.Stop();
            if (audioclip_index != 7) UI_submenu_drone.Play();
        }
        if (!play)
        {
            UI_submenu_drone.Stop();
        }
    }
    public void change_pitch_background(float rot_speed)
    {
        // Direction is ignored, so a speed of 50 or -50 gives pitch 1.5 and zero gives normal
        // pitch.
        UI_background.pitch = Mathf.Abs(rot_speed / 100) + 1;
    }
    public void change_pitch_submenu(float rot_speed)
    {
        UI_submenu_drone.pitch = Mathf.Abs(rot_speed / 200) + 1;
    }

    private void Update()
    {
        if (play_coins)
        {
            // Counts frames, not seconds, so with an interval of 10 a repeat comes every tenth
            // frame.
            coin_timer++;
            if (coin_timer >= coin_timer_imterval)
            {
                coin_timer = 0;
                UI_sound_effects.Play();
                coin_samples_played++;
            }

            // Checked after each frame's play, so the clip plays at least once after arming.
            if (coin_samples_played >= number_coin_samples) play_coins = false;
        }
    }
}
