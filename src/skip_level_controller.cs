/*
 * Manages the skip-level button: decides whether it may appear for the current level, and on a
 * click pauses the game and opens the skip popup. permanently_hide, set by
 * check_if_skip_should_be_visible, blocks unhide_skip_button until the next check, so that check
 * decides whether later unhide calls have any effect. Pausing saves the time scale so
 * un_pause_game can restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class skip_level_controller : SceneSingleton<skip_level_controller>
{
  public GameObject skip_level_button;

  float previousTimeScale;

  bool permanently_hide;

  public void check_if_skip_should_be_visible()
  {
    var config = ResourcesSingleton<SaveDataManager>.Instance.GetDataForCurrentLevel();

    permanently_hide = false;

    // Hidden in the level editor or online mode, when the level has been started fewer than twice,
    // when it is already completed, or on the last level of a world.
    if (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR || GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE || config.times_started < 2 || config.completed == true || ResourcesSingleton<SaveDataManager>.Instance.currentLvlIndex == GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD - 1)
    {

      permanently_hide = true;
      hide_skip_button();

    }
    else
    {

      unhide_skip_button();

      skip_level_button.GetComponent<Image>().color = Colours.Instance.blockMaterials[0].color;
    }

  }

  public void hide_skip_button()
  {
    skip_level_button.SetActive(false);
  }

  public void unhide_skip_button()
  {

    // The button also stays hidden while daily challenge mode is on.
    if (!permanently_hide && !DAILY_challenges.daily_challenge_gamemode)
    {
      skip_level_button.SetActive(true);
    }


  }

  void pause_game()
  {
    EventsManager.Raise(new PauseEvent(true));

    previousTimeScale = Time.timeScale;
    Time.timeScale = 0f;

    AUDIO_TIME_SETTER.Instance.pause_audio_timer(true);

    hide_skip_button();
    PauseManager.Instance.hide_pause_button();
  }


  public void un_pause_game()
  {
    // A saved scale of 0, or calling this before any pause, leaves Time.timeScale unchanged.
    if (previousTimeScale > 0f)
    {
      Time.timeScale = previousTimeScale;
    }

    EventsManager.Raise(new PauseEvent(false));

    AUDIO_TIME_SETTER.Instance.pause_audio_timer(false);

    unhide_skip_button();
    PauseManager.Instance.unhide_pause_button();

  }

  public void clicked()
  {

    print("skip level");

    // Clicks are ignored during either kind of solution playback and during the taps-solution
    // tutorial.
    if (!Solution_Manager.solution_playback_taps)
    {

      if (!Solution_Manager.solution_playback_time)
      {

        if (!TUTORIALS.tutorial_taps_solution_active)
        {

          pause_game();

          POP_UP_generic.Instance.skip_level_popup(Text_Data.QUESTION_skip_level, string.Empty, 3, 0);

        }

      }
    }
  }
}
