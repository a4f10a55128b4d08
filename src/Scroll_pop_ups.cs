/*
 * Animates a UI pop-up opening and closing, then runs a follow-up action once it has closed.
 * set_up_OPEN must be called first, because it caches the screen size, the CanvasGroups and the
 * starting values that Update reads. Opening fades the parent CanvasGroup in, then eases this
 * object's alpha and scale from 0.9 up to 1. start_close_transition or hide_pop_up_pause starts
 * the close, which reverses the ease and fades the parent out. After a further frame count, the
 * parent is destroyed unless hiding was requested, and the action chosen by transition_type runs.
 * All timings count frames, not seconds.
 */
using UnityEngine;

public class Scroll_pop_ups : MonoBehaviour
{
  public float back_y;
  public float screen_centre;
  public float screen_start;

  bool open_pop_up = true;

  bool pop_up_centre_screen;
  bool close_pop_up;

  float pop_up_acc_y;

  bool close_transition_completed;

  /// <summary>
  /// Chooses the action run after the close finishes; 0 runs nothing, and the value is reset to 0
  /// after dispatch.
  /// </summary>
  int transition_type;

  public int this_pop_up_layer;

  int start_delay_timer;
  int timer_shake;

  float start_x;

  int menu_dest;
  int page_dest;


  public float float_screen_width, float_screen_height;
  public float scale_factor;

  /// <summary>
  /// Set only by hide_pop_up_pause, so that close hides the pop-up but leaves its parent in place.
  /// </summary>
  bool do_not_destroy_me;

  float this_scale;
  float start_scale;

  /// <summary>
  /// Animation progress: 0 is hidden at scale 0.9 and 1 is fully shown at scale 1; both alpha and
  /// scale are derived from it.
  /// </summary>
  float transition;
  CanvasGroup this_canvas;
  CanvasGroup parent_canvas;

  /// <summary>
  /// Frame counters: easing in waits until time_delay_in exceeds delay, and the close actions fire
  /// when time_delay_out equals delay * 5.
  /// </summary>
  int time_delay_in, time_delay_out;

  int delay;
  float delay_as_float;

  float parent_alpha;

  public bool do_not_zoom;

  float transition_rate;

  bool this_is_refreshing;

  /////////////////////////////////////////////

  public void set_up_OPEN(int pop_up_layer, bool refreshing)
  {
    // A refreshing pop-up appears at once at full alpha and scale; otherwise it runs the fade and
    // zoom in.
    this_pop_up_layer = pop_up_layer;
    this_is_refreshing = refreshing;

    set_variables();

    if (!this_is_refreshing)
    {
      open_with_fade_in();
    }
    if (this_is_refreshing)
    {
      open_without_fade_in();
    }
  }

  void set_variables()
  {
    float_screen_width = Screen.width;
    float_screen_height = Screen.height;

    start_x = transform.position.x;

    back_y = transform.position.y;

    // Normalises against a 1136-pixel-high reference, e.g. a 568-pixel screen gives 0.5.
    scale_factor = float_screen_height / 1136;

    screen_centre = float_screen_height / 2;

    pop_up_acc_y = 0;

    transition_rate = 0.7f;

    start_scale = 0.9f;

    // With delay 3, the parent fades in by 1/(3*2) per frame, so it goes from 0 to 1 in 6 frames.
    delay = 3;

    delay_as_float = delay;

    transform.position = new Vector3(start_x, back_y, 0);
  }

  public void open_with_fade_in()
  {
    // A parent CanvasGroup is optional on this path; without one, only this object fades.
    if (transform.parent.GetComponent<CanvasGroup>() != null)
    {
      parent_canvas = transform.parent.GetComponent<CanvasGroup>();

      parent_alpha = 0;

      parent_canvas.alpha = parent_alpha;
    }

    transform.localScale = new Vector3(start_scale, start_scale, 1);

    transition = 0;

    this_canvas = this.GetComponent<CanvasGroup>();
    this_canvas.alpha = 0;

    time_delay_in = 0;
    time_delay_out = 0;

    pop_up_centre_screen = false;

    open_pop_up = true;
    close_pop_up = false;
    close_transition_completed = false;

  }

  void open_without_fade_in()
  {
    // This path expects the parent to have a CanvasGroup; setting transition to 1 lets Update mark
    // the pop-up as open on its next frame.
    parent_canvas = transform.parent.GetComponent<CanvasGroup>();
    parent_alpha = 1;

    parent_canvas.alpha = parent_alpha;

    transition = 1;

    this_canvas = this.GetComponent<CanvasGroup>();
    this_canvas.alpha = 1;

    transform.localScale = new Vector3(1, 1, 1);
  }

  public void hide_pop_up_pause()
  {
    // Closes with no follow-up action and keeps the parent; clearing close_transition_completed
    // lets a pop-up that already closed once close again.
    close_pop_up = true;

    do_not_destroy_me = true;

    transition_type = 0;

    close_transition_completed = false;

    pop_up_acc_y = 0;

  }



  public void start_close_transition(int this_transition_type)
  {
    close_pop_up = true;

    transition_type = this_transition_type;

    // Closing a layer-1 pop-up clears the shared POP_UP_generic.first_pop_up_onscreen flag.
    if (this_pop_up_layer == 1)
    {
      POP_UP_generic.first_pop_up_onscreen = 0;
    }
  }



  public void world_to_naviagte_to(int menu, int page)
  {
    // Read only by transition type 13, after the close completes.
    menu_dest = menu;
    page_dest = page;
  }

  public void destroy_this_and_parent()
  {
    Destroy(transform.parent.gameObject);
  }

  void Update()
  {
    bool yes = true;

    if (open_pop_up && parent_canvas)
    {
      parent_alpha += 1 / (delay_as_float * 2);

      parent_canvas.alpha = parent_alpha;
    }

    time_delay_in++;

    // The open easing starts only after delay frames, never while refreshing, and stops as soon as
    // a close is requested.
    if (!close_pop_up && open_pop_up && time_delay_in > delay && !this_is_refreshing)
    {

      if (transition < 1)
      {
        // Closes 35% of the remaining gap plus 0.001 each frame, e.g. 0 → 0.351 → about 0.579; the
        // final step can land slightly above 1.
        transition += (1 - transition) * (0.5f * transition_rate) + 0.001f;
      }

      this_canvas.alpha = transition;

      // Maps transition 0..1 to scale 0.9..1, e.g. 0.5 gives 0.95.
      this_scale = transition * (1 - start_scale) + start_scale;

      transform.localScale = new Vector3(this_scale, this_scale, this_scale);
    }

    // The close branch requires pop_up_centre_screen, so a close can only animate once this point
    // has been reached.
    if (transition >= 1 && !pop_up_centre_screen)
    {
      pop_up_centre_screen = true;

      open_pop_up = false;

      parent_alpha = 1;
    }

    if (close_pop_up == yes && !open_pop_up && pop_up_centre_screen == yes && !close_transition_completed)
    {

      // The step grows as transition shrinks: 1 → 0.9 → 0.789 → 0.662 → 0.511 → 0.315 → about
      // −0.002, which is six frames.
      transition -= 0.1f / transition;

      this_canvas.alpha = transition;

      this_scale = transition * (1 - start_scale) + start_scale;

      transform.localScale = new Vector3(this_scale, this_scale, this_scale);

      if (parent_canvas)
      {
        // The parent fades more slowly here, by 1/9 per frame.
        parent_alpha -= 1 / (delay_as_float * 3);

        parent_canvas.alpha = parent_alpha;
      }
    }

    // Runs once per close; clearing both flags stops the close branch above.
    if (transition <= 0 && !close_transition_completed && pop_up_centre_screen == yes)
    {
      close_transition_completed = true;

      pop_up_centre_screen = false;
      close_pop_up = false;
    }

    if (close_transition_completed)
    {
      time_delay_out++;

      if (parent_canvas)
      {
        parent_alpha -= 1 / (delay_as_float * 2);

        parent_canvas.alpha = parent_alpha;
      }
    }

    // time_delay_out is reset here while close_transition_completed stays set, so this block comes
    // round again every 15 frames; clearing transition_type at the end means the action runs only
    // once.
    if (close_transition_completed && time_delay_out == (delay * 5))
    {
      time_delay_in = 0;
      time_delay_out = 0;

      // Unity defers Destroy until the end of the frame, so the actions below still run.
      if (!do_not_destroy_me)
      {
        destroy_this_and_parent();
      }

      if (transition_type == 1)
      {

      }

      // Types 2–5 and 9 call unlock_padlock with 1–5 as the first argument; all of them except
      // type 2 pass the shared POP_UP_generic congrats coordinates.
      if (transition_type == 2)
      {
        Congratulations.Instance.unlock_padlock(1, 0, 0, 60);
      }

      if (transition_type == 3)
      {
        Congratulations.Instance.unlock_padlock(2, 0, POP_UP_generic.congrats_x, POP_UP_generic.congrats_y);
      }

      if (transition_type == 4)
      {
        Congratulations.Instance.unlock_padlock(3, 0, POP_UP_generic.congrats_x, POP_UP_generic.congrats_y);
      }

      if (transition_type == 5)
      {
        Congratulations.Instance.unlock_padlock(4, 0, POP_UP_generic.congrats_x, POP_UP_generic.congrats_y);
        print("congrats_x =" + POP_UP_generic.congrats_x);
        print("congrats_y =" + POP_UP_generic.congrats_y);

      }

      if (transition_type == 6)
      {
        POP_UP_generic.Instance.go_to_new_menu(2, 0);
      }

      if (transition_type == 7)
      {
        POP_UP_generic.Instance.destroy_pop_up(6);
        POP_UP_generic.Instance.create_load_popup(false, true, 1);
      }

      if (transition_type == 8)
      {
        POP_UP_generic.Instance.go_to_new_menu(1, 0);
      }

      if (transition_type == 9)
      {
        Congratulations.Instance.unlock_padlock(5, 0, POP_UP_generic.congrats_x, POP_UP_generic.congrats_y);
      }

      if (transition_type == 10)
      {
        Win_Menu_Manager_2.Instance.OnNextLevelPressed();
      }

      if (transition_type == 11)
      {
        Win_Menu_Manager_2.Instance.make_win_inactive();
      }

      if (transition_type == 12)
      {

        if (game_mask_fadeout.Instance != null)
        {
          game_mask_fadeout.Instance.fade_in(2);
        }

      }

      if (transition_type == 13)
      {
        Transition_Manager.Instance.auto_navigate(menu_dest, page_dest);
      }


      if (transition_type == 14)
      {
        PauseManager.Instance.Deactivate();
      }

      if (transition_type == 15)
      {
        AUTO_POPUP_MANAGER.Instance.check_to_show_another_auto_popup();
      }

      if (transition_type == 16)
      {

        // The first solution is free: record the unlock for the current game mode, retry the
        // level, start the taps-solution tutorial and add to the count; otherwise go to the
        // purchase confirmation.
        if (SaveDataManager.STATS_num_solutions_unlocked == 0)
        {

          if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
          {
            ResourcesSingleton<SaveDataManager>.Instance.save_offline_solutions_unlocked(1);
          }

          if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
          {
            ResourcesSingleton<SaveDataManager>.Instance.add_online_taps_solutions_unlocked_to_list();

          }

          PauseManager.Instance.update_solution_sprites_and_functionality(1);
          Win_Menu_Manager_2.Instance.OnRetryPressed();
          Win_Menu_Manager_2.Instance.close_win_menu();
          TUTORIALS.Instance.TUTORIAL_TAPS_SOLUTIONS(20);
          TUTORIALS.tutorial_taps_solution_active = true;


          ResourcesSingleton<SaveDataManager>.Instance.num_solutions_unlocked_add_one();


        }
        else
        {
          POP_UP_generic.Instance.confirm_purchase(10, 1, 0, false);

        }

      }

      if (transition_type == 17)
      {

        // Types 17 and 18 open a purchase popup at this pop-up's position and differ only in the
        // second argument.
        POP_UP_generic.Instance.create_confirm_purchase_popup(10, 1, 0, RemoteVariables.SOLUTIONS_COST, 0, transform.position.x, transform.position.y);

      }

      if (transition_type == 18)
      {

        POP_UP_generic.Instance.create_confirm_purchase_popup(10, 2, 0, RemoteVariables.SOLUTIONS_COST, 0, transform.position.x, transform.position.y);

      }

      if (transition_type == 19)
      {

        POP_UP_generic.Instance.skip_level_popup(Text_Data.QUESTION_skip_level, string.Empty, 3, 0);

      }


      if (transition_type == 20)
      {

        POP_UP_generic.Instance.notifications(string.Empty, Text_Data.NOTIFICATIONS_level_report_success, 8, 1, 0);

      }

      transition_type = 0;



    }
  }
}
