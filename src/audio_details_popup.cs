using UnityEngine;

/// <summary>
/// While showing an achievement detail, drives the details volume from this object's alpha.
/// </summary>
public class audio_details_popup : MonoBehaviour {

    float scale_factor;
    float screen_start;
    public bool achievment_detail;

    /// <summary>
    /// Read in Start, so the screen height is not updated after a resize.
    /// </summary>
    float float_screen_height;


    void Start ()
    {
        float_screen_height = Screen.height;
        // Scales to a 1136 pixel reference height, e.g. 568 gives 2.
        scale_factor = (1136 / float_screen_height); // scale factor all the buttons, and also the start position
        screen_start = ((-(float_screen_height)) * scale_factor); // screen start line is the same for everything         
    }

    public void setup(bool achievement)
    {
        achievment_detail = achievement;

    }



    void Update ()
    {
        if(achievment_detail == true)
        {
            SceneSingleton<AUDIO_master_volume_controller>.Instance.change_details_vol(GetComponent<CanvasGroup>().alpha);
            return;
        }
    }
}
