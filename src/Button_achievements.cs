/*
 * A button in the achievements grid. setup stores a paddle index and a button index. Start then
 * reads the matching unlocked flag from PlayerPrefs, using the easy, med, hard or expert list for
 * paddle 0 to 3, and tints the button to match. setup has to run before Start, or both indices
 * stay 0.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Button_achievements : MonoBehaviour {

    public GameObject this_text;
    int this_paddle_index;
    int this_button_index;
    string achievement_description;
    bool achievement_completed = false;
    public Sprite achievement_complete;

    // Use this for initialization
    void Start () {

        Button btn = this.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);

        // Child 1 must hold the TextMeshPro label. Every button starts in the default colour and
        // is recoloured below only when its achievement is unlocked.
        this.gameObject.transform.GetChild(1).GetComponent<TextMeshProUGUI>().color = Colours.white;
        this.gameObject.GetComponent<UnityEngine.UI.Image>().color = Colours.default_button;

        // A paddle index outside 0 to 3 leaves the button uncompleted and in the default colour.
        if (this_paddle_index == 0 && PlayerPrefs.GetInt(SaveDataManager.achievements_easy_unlocked[this_button_index]) == 1)
        {
            achievement_completed = true;
            this.gameObject.GetComponent<UnityEngine.UI.Image>().color = Colours.UI_achievements;
        }

        if (this_paddle_index == 1 && PlayerPrefs.GetInt(SaveDataManager.achievements_med_unlocked[this_button_index]) == 1)
        {
            this.gameObject.GetComponent<UnityEngine.UI.Image>().color = Colours.UI_achievements;
            achievement_completed = true;
        }

        if (this_paddle_index == 2 && PlayerPrefs.GetInt(SaveDataManager.achievements_hard_unlocked[this_button_index]) == 1)
        {
            this.gameObject.GetComponent<UnityEngine.UI.Image>().color = Colours.UI_achievements;
            achievement_completed = true;
        }

        if (this_paddle_index == 3 && PlayerPrefs.GetInt(SaveDataManager.achievements_expert_unlocked[this_button_index]) == 1)
        {
            this.gameObject.GetComponent<UnityEngine.UI.Image>().color = Colours.UI_achievements;
            achievement_completed = true;
        }
    }

    public void setup(int paddle_index, int button_index)
    {
        this_paddle_index = paddle_index;
        this_button_index = button_index;
    }

    void TaskOnClick()
    {
        // Clicks while the menu is being swiped are ignored. Otherwise the popup opens in mode 2
        // for completed achievements and mode 1 for the rest.
        if(!Menu_drag_to_rotate.swiping)
        {
            if (achievement_completed) POP_UP_generic.Instance.create_achievement_popup(false, 2, this_paddle_index, this_button_index);
            if (!achievement_completed) POP_UP_generic.Instance.create_achievement_popup(false, 1, this_paddle_index, this_button_index);
        }
    }
}
