/*
 * A scene singleton that turns game events into pooled particle bursts. Hard floor or ceiling hits
 * make small puffs, player death makes a white explosion, and end_of_level_fireworks starts a
 * firework chain. Each fading firework particle may call subsequent_end_of_level_fireworks, which
 * picks a white or coloured burst by comparing this run's time and taps, plus saved completion,
 * against the level targets. The public static fields hold the chain state shared with
 * PARTICLES_behaviour. reset_particles restores that state and hides any live firework particles.
 */
using UnityEngine;

public class player_particles : SceneSingleton<player_particles>
{
    public GameObject exploding_manager;
    public GameObject canvas_parent;
    OnCeilingOrFloorHit this_hit;

    int min_particles, max_particles;
    public static float firework_quantity_probability, firework_multiplier, fireworks_remaining;
    float speed_multiplier;
    public static bool make_all_particles_inactive;
    IndividualSaveDataEntry entry;
    Online_level_data_class entry_online;

    float this_x, this_y;
    int online_lv_index;
    bool this_level_completed;

    bool level_completed;
    int puff_threshold_ceiling = 25;
    int puff_threshold_floor = 33;


    void Start()
    {
        EventsManager.AddListener<OnPlayerDeath>(On_Death);
        EventsManager.AddListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
        reset_particles();
    }

    void OnDestroy()
    {
        EventsManager.RemoveListener<OnPlayerDeath>(On_Death);
        EventsManager.RemoveListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
    }

    public void reset_particles()
    {
        // firework_multiplier stays at 0.8 here and sets the speed of every firework burst. The
        // probability starts at 1.0, and PARTICLES_behaviour cuts it after each burst.
        firework_multiplier = 0.8f;
        firework_quantity_probability = 1.0f;
        // Firework particles hide themselves while this is true, so a reset clears any chain still
        // running.
        make_all_particles_inactive = true;
        fireworks_remaining = 0f;
        this_level_completed = false;
    }


    void OnFloorOrCeilingHit(OnCeilingOrFloorHit hit)
    {
        this_hit = hit;

        // A positive velocity is an upward hit on the ceiling (threshold 25), and a negative one
        // is a downward hit on the floor (threshold 33). Slower hits make no puff.
        if (this_hit.yVelocityBeforeHit > puff_threshold_ceiling)
        {
            create_particles_on_hit(false);
        }
        if (this_hit.yVelocityBeforeHit < -puff_threshold_floor)
        {
            create_particles_on_hit(true);
        }
    }






    public void end_of_level_fireworks()
    {
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            level_completed = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel().completed;
        }
        if ( GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            level_completed = SaveDataManager.online_levels_played.Contains(ResourcesSingleton<SaveDataManager>.Instance.current_online_id);
        }


        // Fireworks play unless a solution playback is running, but a level already completed
        // plays them even then.
        if ((!Solution_Manager.solution_playback_taps && !Solution_Manager.solution_playback_time) || level_completed)
        {
            make_all_particles_inactive = false;

            create_explosion_death(0f, transform.position.y, 2);
            // Ensures that the first firework particle to fade seeds another burst.
            fireworks_remaining = 1;
        }

        // Daily challenge mode launches a burst of its own, so a run that also passes the check
        // above gets two bursts.
        if (DAILY_challenges.daily_challenge_gamemode)
        {
            make_all_particles_inactive = false;

            create_explosion_death(0f, transform.position.y, 2);
            fireworks_remaining = 1;
        }
    }

    public void subsequent_end_of_level_fireworks(float parent_x, float parent_y)
    {

        int tapsFinal = ScoreManager.Instance.TapsCompleted;
        int tapsMax = LevelGenerator.current_taps_target;

        float timeFinal = ScoreManager.Instance.Timer;
        // The time target gets an extra allowance before the comparison.
        float timeMax = LevelGenerator.current_time_target + GlobalSettings.extra_time_to_allow_for_minor_issues;

        this_x = parent_x;
        this_y = parent_y;

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            // A goal counts as met if it was saved earlier or met in this run. With both met, this
            // is a type 3 white burst with the all-complete sound; with one met, a type 2 coloured
            // burst; with neither, the chain ends here. For example, saved taps plus a time of 10
            // against a target of 12 counts as all complete.
            entry = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();

            // All complete
            if ((entry.timeComplete && entry.tapsComplete) || (timeFinal <= timeMax && tapsFinal <= tapsMax) || (entry.timeComplete && tapsFinal <= tapsMax) || (timeFinal <= timeMax && entry.tapsComplete))
            {
                create_explosion_death(parent_x, parent_y, 3);
                make_circle();
                play_sound_all_complete();
            }
            // Partial complete
            else if (entry.timeComplete || entry.tapsComplete || timeFinal <= timeMax || tapsFinal <= tapsMax)
            {
                create_explosion_death(parent_x, parent_y, 2);
                
                make_circle();
                play_sound_taps_ot_time();

            }
        }

        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {

            // Online results come from the played list. A level not in that list has both goals
            // unset, so only this run's numbers count.
            if (SaveDataManager.online_levels_played.Contains(ResourcesSingleton<SaveDataManager>.Instance.current_online_id))
            {

                this_level_completed = true;
                // The position in online_levels_played is used as the index of the stored online
                // entry.
                online_lv_index = SaveDataManager.online_levels_played.IndexOf(ResourcesSingleton<SaveDataManager>.Instance.current_online_id);
                entry_online = ResourcesSingleton<SaveDataManager>.Instance.get_online_level_data(online_lv_index);

            }
            else
            {
                this_level_completed = false;
            }

            bool this_time_complete = false;
            bool this_taps_complete = false;



            if (this_level_completed)
            {
                this_time_complete = entry_online.time_complete;
                this_taps_complete = entry_online.taps_complete;
            }
            else
            {
                this_time_complete = false;
                this_taps_complete = false;
            }



            // All complete
            if ((this_time_complete == true && this_taps_complete == true) || (timeFinal <= timeMax && tapsFinal <= tapsMax) || (this_time_complete == true && tapsFinal <= tapsMax) || (timeFinal <= timeMax && this_taps_complete == true))
            {
                create_explosion_death(parent_x, parent_y, 3);
                make_circle();
                play_sound_all_complete();
            }
            // Partial complete
            else if (this_time_complete || this_taps_complete || tapsFinal <= tapsMax || timeFinal <= timeMax)
            {
                create_explosion_death(parent_x, parent_y, 2);

                make_circle();
                play_sound_taps_ot_time();

            }
        }


    }

    void play_sound_taps_ot_time()
    {
        OneShotSoundEffectManager.Instance.play_firework_sound();
    }

    void play_sound_all_complete()
    {
        OneShotSoundEffectManager.Instance.play_firework_all_complete();
    }

    void make_circle()
    {


        // Raises a firework coin event at the position of the latest subsequent burst, held in
        // this_x and this_y.
        CoinAddedToTrackEvent.COIN_TYPE COIN_TYPE_FIREWORK = CoinAddedToTrackEvent.COIN_TYPE.FIREWORK;

        EventsManager.Raise(new CoinAddedToTrackEvent(COIN_TYPE_FIREWORK, new Vector3(this_x, this_y, 0f)));
    }













    void On_Death(OnPlayerDeath playerDeath)
    {
        // Death bursts are centred at x 0 and at the player's y.
        create_explosion_death(0f, playerDeath.playerPos.y, 1);
    }

    void create_particles_on_hit(bool floor)
    {
        float positioning = 0.0f;

        float speed_ratio = Mathf.Abs(this_hit.yVelocityBeforeHit);

        // The particle count scales with impact speed. At a speed of 40, min is 1 and max is 4,
        // and the exclusive upper bound allows up to 3 particles.
        min_particles = Mathf.CeilToInt(speed_ratio / 40.0f);
        max_particles = Mathf.CeilToInt(speed_ratio / 10.0f);

        if (floor)
        {
            positioning = -0.3f;
        }
        if (!floor)
        {
            positioning = 0.3f;
        }

        GameObject bullet = OBJECT_POOLER.SharedInstance.GetPooledObject("particle_container");


        if (bullet != null)
        {
            bullet.SetActive(true);

            // At a speed of 40, sizes range from 2.5 to about 3.42 but are clamped at 3.0, and the
            // speed multiplier is 0.01. The aspect of 0.1 spreads the spray 5 times wider and 0.2
            // times as tall as a round one.
            bullet.GetComponent<PARTICLES_player_manager>().set_up(speed_ratio / 20.0f + 0.5f, speed_ratio / 18f + 1.2f, speed_ratio / 4000f, min_particles, max_particles , 0.1f, 3.0f, 0f, transform.position.y+positioning);

            bullet.GetComponent<PARTICLES_player_manager>().create_fragments(LevelSchematicManager.Instance.transform.rotation.z, 1);

        }
    }

    void create_explosion_death(float player_x, float player_y , int type)
    {
        GameObject bullet = OBJECT_POOLER.SharedInstance.GetPooledObject("particle_container");

        // Death explosions use a fixed speed of 0.5, while fireworks use firework_multiplier.
        if (type == 1)
        {
            speed_multiplier = 0.5f;
        }
        if (type == 2 || type == 3)
        {
            speed_multiplier = firework_multiplier;
        }


        // If the pool has no free container, nothing is shown.
        if (bullet != null)
        {
            bullet.SetActive(true);

            // Produces 12 to 29 particles sized 0.5 to 7, and the aspect of 0.5 gives a round
            // spray. The cap of 10.0 is above the largest size.
            bullet.GetComponent<PARTICLES_player_manager>().set_up(0.5f, 7.0f, speed_multiplier, 12, 30, 0.5f, 10.0f , player_x , player_y);

            bullet.GetComponent<PARTICLES_player_manager>().create_fragments(LevelSchematicManager.Instance.transform.rotation.z , type);
        }
    }




}
