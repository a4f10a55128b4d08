/*
 * Caps the frame rate at 60 on Awake; vSyncCount must be 0 because Unity ignores targetFrameRate
 * while vsync is on.
 */
using UnityEngine;

public class set_frame_rate : MonoBehaviour
{
  void Awake()
  {
    Application.targetFrameRate = 60;


    QualitySettings.vSyncCount = 0;

  }

}
