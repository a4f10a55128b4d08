/*
 * Each frame, shows TIMER_menu.menu_timer, taken as seconds, as hh:mm:ss.
 */
using System;
using TMPro;
using UnityEngine;

public class skip_ad_countdown_timer : MonoBehaviour
{

  float timer1;

  public TextMeshProUGUI this_text;


  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {
    float t = TIMER_menu.menu_timer;

    // TimeSpan carries minutes over into hours: 3725 s gives 62 min 5 s, which becomes 1 h 2 min 5
    // s and is shown as "01:02:05".
    var ts = new TimeSpan(0, 0, Mathf.FloorToInt(t / 60f), Mathf.FloorToInt(t % 60f), 0);

    this_text.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours + (ts.Days * 24), ts.Minutes, ts.Seconds);

  }

  public float time_left()
  {
    return timer1;
  }


}
