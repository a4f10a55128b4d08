/*
 * Handles a store button. setup stores its index, and a click that isn't part of a menu swipe
 * either shows a rewarded ad and counts it (index 0) or starts one of five coin purchases through
 * IAP_manager (indices 1 to 5).
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_store : MonoBehaviour {

    public Text this_text;

    int button_index;

    string purchase_description;

    int coin_cost;
    int number_coins;

    // Use this for initialization
    void Start () {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
	}

    public void setup(int this_button_index)
    {
        button_index = this_button_index;
        // Every index gets a generic description, which index 0 then replaces.
        purchase_description = "do this or that";

        if (button_index == 0)
        {
            purchase_description = "do you really want to waste your money on this shit?";
        }
    }

    void TaskOnClick()
    {
        if (!Menu_drag_to_rotate.swiping)
        {
            // Other indices do nothing. The ad counter goes up as soon as the ad is requested,
            // whatever the ad's outcome.
            if (button_index == 0) // AD
            {
                SceneSingleton<adverts>.Instance.show_reward_ad(1);

                ResourcesSingleton<SaveDataManager>.Instance.num_ads_watched_add_one();
            }

            if (button_index == 1) // IAP
            {
                IAP_manager.Instance.buy_coins_01();
            }

            if (button_index == 2) // IAP
            {
                IAP_manager.Instance.buy_coins_02();
            }

            if (button_index == 3) // IAP
            {
                IAP_manager.Instance.buy_coins_03();
            }

            if (button_index == 4) // IAP
            {
                IAP_manager.Instance.buy_coins_04();
            }

            if (button_index == 5) // IAP
            {
                IAP_manager.Instance.buy_coins_05();
            }
        }

    }
}
