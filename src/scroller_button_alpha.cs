/*
 * Fades a button by its vertical distance from a point 30 pixels below screen centre.
 */
using UnityEngine;

public class scroller_button_alpha : MonoBehaviour
{

  CanvasGroup this_canvas;


  float float_screen_height;
  float screen_centre;

  float fade_dist;


  void Start()
  {
    this_canvas = this.GetComponent<CanvasGroup>();

    float_screen_height = Screen.height;

    screen_centre = (float_screen_height / 2) - 30;

    fade_dist = 150;

  }

  void Update()
  {
    // Alpha reaches 1 at 150 px and 0 at 300 px, e.g. 225 px gives 2 − 1.5 = 0.5.
    this_canvas.alpha = 2 - (Mathf.Abs(transform.position.y - screen_centre)) / fade_dist;

  }
}
