/*
 * Turns the Escape key, which Unity reports for the Android back button, into a quit question
 * pop-up. The other public methods either return to the main menu with the currency display hidden
 * or quit the application.
 */
using UnityEngine;

public class android_back_button_controller : SceneSingleton<android_back_button_controller>
{

    void Start()
    {
        
    }


    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            android_back_pressed();
        }

    }

    public void android_back_pressed()
    {
        SceneSingleton<POP_UP_generic>.Instance.questions(string.Empty, Text_Data.SETUP_quit_android_game, 13,1);
    }

    public void retun_to_main_menu()
    {
        SceneSingleton<Transition_Manager>.Instance.transition_started(1, 1);
        SceneSingleton<currency_alpha>.Instance.hide_currency_likes();
    }

    public void quit_game()
    {
        Application.Quit();
        print ("QUIT ANDROID GAME");
    }

}
