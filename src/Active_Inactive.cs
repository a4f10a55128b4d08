/*
 * Shows the main, menu and editor canvases when Create_Main_Menu.game_state is 1 and hides them
 * when it is 2, polling the state each frame. The setup_UI and setup_GAME flags make each switch
 * run once per state change instead of every frame.
 */
using UnityEngine;

public class Active_Inactive : MonoBehaviour
{
    public GameObject main_canvas;
    public GameObject fixed_canvas_menu;
    public GameObject fixed_canvas_editor;
    public GameObject pop_up_canvas;
    public GameObject coin_canvas;
    public bool setup_UI = false;
    public bool setup_GAME = false;
    
	void Start ()
    {

    }


    void Update ()
    {
        
        if (Create_Main_Menu.game_state == 1 && setup_UI == false)
        {
            setup_UI = true;
            setup_GAME = false;
            main_canvas.SetActive(true);
            fixed_canvas_menu.SetActive(true);
            fixed_canvas_editor.SetActive(true);
        }

        if (Create_Main_Menu.game_state == 2 && setup_GAME == false)
        {
            setup_GAME = true;
            setup_UI = false;
            main_canvas.SetActive(false);
            fixed_canvas_menu.SetActive(false);
            fixed_canvas_editor.SetActive(false);
        }

    }
}
