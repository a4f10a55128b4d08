/*
 * Toggles a like on the win menu. The first click turns the button white, reports a like and adds
 * one to the likes-given count; the next click restores the default colour and reverses both with
 * -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_Controller_Rate : MonoBehaviour {

    public Button yourButton;
    bool colour_switch;


    // Use this for initialization
    void Start () {
        yourButton = GetComponent<Button>();
        yourButton.onClick.AddListener(TaskOnClick);

        Image image = GetComponent<Image>();
        image.color = Colours.default_button;
    }

    public void TaskOnClick()
    {
        // colour_switch starts false, so clicks alternate; an even number of clicks leaves both
        // totals where they began.
        if (colour_switch == false)
        {
            Image image = GetComponent<Image>();
            image.color = Colours.white;

            colour_switch = true;

            SceneSingleton<Win_Menu_Manager_2>.Instance.like_button_pressed(1, 1);
            ResourcesSingleton<SaveDataManager>.Instance.likes_given_add_one(1);
        } else
        {
            Image image = GetComponent<Image>();
            image.color = Colours.default_button;

            colour_switch = false;

            SceneSingleton<Win_Menu_Manager_2>.Instance.like_button_pressed(0, -1);
            ResourcesSingleton<SaveDataManager>.Instance.likes_given_add_one(-1);
        }
    }
}
