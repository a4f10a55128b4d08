/*
 * Holds static mode flags and 200-slot arrays for recording and playing back level solutions,
 * which other classes read directly, plus a 40-slot array for developer tap recording. The show_*
 * and start_recording methods switch the active mode and tell PauseManager which solution text to
 * show. The developer methods toggle manual recording and playback and update on-screen labels.
 * Start clears every mode flag when the scene loads.
 */
using TMPro;
using UnityEngine;

public class Solution_Manager : SceneSingleton<Solution_Manager>
{

  /// <summary>
  /// save taps into levels so that we can play solution
  /// </summary>
  public static int[] live_taps_recorded_ = new int[200];

  public static int[] solution_array_taps_ = new int[200];
  public static int[] solution_array_time_ = new int[200];

  public static bool playing_maunal_taps = false;


  public static bool update_solutions_in_editor = true;


  public static bool solution_playback_taps;
  public static bool solution_playback_time;

  public static bool solution_recording;

  public static bool solution_available;

  public static bool solution_show_replay;

  public TextMeshProUGUI manual_solution_state;

  bool recording_maunal_taps;


  public TextMeshProUGUI update_solution_state;
  public TextMeshProUGUI update_solution_state_2;


  /// <summary>
  /// Has only 40 slots, so the copy methods take just the first 40 entries of the 200-slot arrays.
  /// </summary>
  [HideInInspector]
  public int[] live_taps_recorded_for_dev = new int[40];

  void Start()
  {

    solution_recording = false;
    solution_playback_taps = false;
    solution_playback_time = false;
    solution_available = false;
    solution_show_replay = false;

  }

  public void save_to_solution_array_for_dev(int index, int time)
  {

    // Writes only while manual recording is on; index must be below 40.
    if (recording_maunal_taps)
    {
      live_taps_recorded_for_dev[index] = time;
    }

  }

  public void record_live_taps_for_dev()
  {

    // Works as a toggle: the first call starts recording and the second stops it; playback is
    // switched off either way.
    if (!recording_maunal_taps)
    {
      recording_maunal_taps = true;

      playing_maunal_taps = false;

      manual_solution_state.text = "recording taps";
    }
    else
    {
      recording_maunal_taps = false;
      playing_maunal_taps = false;

      manual_solution_state.text = "inactive";
    }

  }

  public void play_live_taps_for_dev()
  {

    // Starting playback needs a GameManager and resets the level; if playback is already on or no
    // GameManager exists, both playback and recording stop.
    if (!playing_maunal_taps && SceneSingleton<GameManager>.Instance != null)
    {

      playing_maunal_taps = true;

      recording_maunal_taps = false;


      SceneSingleton<GameManager>.Instance.Reset(true);

      GameManager.reset_platforms = true;


      manual_solution_state.text = "playing taps";

    }
    else
    {
      playing_maunal_taps = false;
      recording_maunal_taps = false;

      manual_solution_state.text = "inactive";

    }



  }


  public int get_manual_solution_data(int index)
  {
    return live_taps_recorded_for_dev[index];
  }


  public void copy_taps_solution_to_manual()
  {
    for (int i = 0; i < live_taps_recorded_for_dev.Length; i++)
    {
      live_taps_recorded_for_dev[i] = solution_array_taps_[i];
    }
  }

  public void copy_time_solution_to_manual()
  {
    for (int i = 0; i < live_taps_recorded_for_dev.Length; i++)
    {
      live_taps_recorded_for_dev[i] = solution_array_time_[i];
    }
  }

  public void show_taps_solution()
  {
    solution_recording = false;
    solution_playback_taps = true;
    solution_show_replay = false;

    PauseManager.Instance.show_solution_text(1);
  }

  public void show_time_solution()
  {
    solution_recording = false;
    solution_playback_time = true;
    solution_show_replay = false;

    PauseManager.Instance.show_solution_text(2);
  }

  public void show_taps_and_time_solution()
  {
    solution_recording = false;
    // Sets the time flag, clears the taps flag and passes 3 to show_solution_text.
    solution_playback_time = true;
    solution_playback_taps = false;
    solution_show_replay = false;

    PauseManager.Instance.show_solution_text(3);
  }


  public void start_recording()
  {

    solution_recording = true;
    solution_playback_taps = false;
    solution_playback_time = false;
    solution_show_replay = false;

    // Replaces the shared array, discarding earlier recorded taps.
    live_taps_recorded_ = new int[200];
  }

  public void show_replay()
  {

    solution_recording = false;
    solution_show_replay = true;

    // Restarts the level for the replay; the playback flags are left as they were.
    SceneSingleton<GameManager>.Instance.Reset(true);

    PauseManager.Instance.show_solution_text(3);
  }

  public void solution_states_inactive()
  {
    // solution_show_replay is not cleared here.
    solution_recording = false;
    solution_playback_taps = false;
    solution_playback_time = false;

    PauseManager.Instance.hide_solution_text();
  }

  /////////////////////////////////////////////////////////////
  ///                 EDIT MODE                            ////
  /////////////////////////////////////////////////////////////

  public void switch_solutions_updating()
  {
    // Toggles the static flag and shows the new state in both labels.
    if (update_solutions_in_editor)
    {

      update_solutions_in_editor = false;

      update_solution_state.text = "not updating";
      update_solution_state_2.text = "not updating";

    }
    else
    {

      update_solutions_in_editor = true;

      update_solution_state.text = " updating SOLUTIONS!";
      update_solution_state_2.text = " updating SOLUTIONS!";

    }


  }
}
