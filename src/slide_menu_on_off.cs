/*
 * Slides an object vertically between half a screen-height below the origin and the screen centre.
 * Start places it below and begins sliding in. slide_off_screen sends it back down and, on
 * arrival, has Win_Menu_Manager_2 create an unhide button.
 */
using UnityEngine;

public class slide_menu_on_off : MonoBehaviour
{

  float this_y;
  float float_screen_width, float_screen_height;
  float screen_centre_x, screen_centre_y;
  float scale_factor;

  bool transition_out;
  bool transition_in;

  float off_base_of_screen_pos;


  // Use this for initialization
  void Start()
  {
    float_screen_width = Screen.width;
    float_screen_height = Screen.height;

    scale_factor = float_screen_height / 1136;

    screen_centre_x = float_screen_width / 2;
    screen_centre_y = (float_screen_height / 2);

    // −h/2 sits below the visible screen, e.g. −568 when the screen is 1136 pixels high.
    off_base_of_screen_pos = -screen_centre_y;

    this_y = off_base_of_screen_pos;


    slide_on_screen();

    transform.position = new Vector3(screen_centre_x, this_y, 0);


  }

  public void slide_off_screen()
  {
    transition_out = true;
  }

  public void slide_on_screen()
  {
    transition_in = true;
  }


  // Update is called once per frame
  void Update()
  {

    if (transition_out)
    {
      // The drop speeds up as it falls: starting from the centre it moves 5, then 5.625, and so
      // on, until it passes the starting position.
      this_y += ((this_y - screen_centre_y) / 8) - 5;

      if (this_y < off_base_of_screen_pos)
      {
        transition_out = false;

        Win_Menu_Manager_2.Instance.create_unhide_button();
      }

      transform.position = new Vector3(screen_centre_x, this_y, 0);
    }


    if (transition_in)
    {
      // Closes a fifth of the gap each frame, e.g. with the centre at 568 and this_y at −568 it
      // moves 227.2 to −340.8; it stops once within 5 px of the centre.
      this_y -= (this_y - screen_centre_y) / 5;

      if (this_y > screen_centre_y - 5)
      {
        transition_in = false;
      }

      transform.position = new Vector3(screen_centre_x, this_y, 0);
    }

  }
}
