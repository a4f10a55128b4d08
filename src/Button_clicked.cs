/*
 * Arrow buttons that step through menus. A button right of the screen centre is mirrored and steps
 * forward, and one left of it steps back. At zoom layer 1 it moves
 * Create_Main_Menu.index_to_rotate_to. At zoom layer 2 it moves the sub_menu_index entry for the
 * current menu_type.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Button_clicked : MonoBehaviour
{
    public Button yourButton;

    void Start()
    {
        yourButton = this.GetComponent<Button>();
        yourButton.onClick.AddListener(TaskOnClick);

        // Screen.width / 2 is integer division, so on a 1081-pixel-wide screen the centre used is
        // 540.
        if(this.transform.position.x > Screen.width / 2)
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    public void TaskOnClick()
    {
        if(Create_Main_Menu.current_menu_zoom_layer == 1)
        {
            if (this.transform.position.x > Screen.width / 2)
            {
                Create_Main_Menu.index_to_rotate_to += 1;
            }
            if (this.transform.position.x < Screen.width / 2)
            {
                Create_Main_Menu.index_to_rotate_to -= 1;
                print(Create_Main_Menu.index_to_rotate_to);
            }

            // Wraps within 0 to 5: stepping right from 5 gives 6, which becomes 0, and stepping
            // left from 0 gives 5.
            if (Create_Main_Menu.index_to_rotate_to > 5)
            {
                Create_Main_Menu.index_to_rotate_to = 0;
            }
            if (Create_Main_Menu.index_to_rotate_to < 0)
            {
                Create_Main_Menu.index_to_rotate_to = 5;
            }
        }
        if (Create_Main_Menu.current_menu_zoom_layer == 2)
        {
            // A button exactly at the centre matches neither test and changes nothing.
            if (this.transform.position.x > Screen.width / 2)
            {
                Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] + 1;
            }
             if (this.transform.position.x < Screen.width / 2)
            {
                Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] - 1;

            }

            // Wraps within 0 to number_of_menus - 1 in the same way.
            if (Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] > Create_Main_Menu.number_of_menus-1)
            {
                Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] = 0;
            }
            if (Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] < 0)
            {
                Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type] = Create_Main_Menu.number_of_menus-1;
            }

        }

       
    }

    void Update () {		
	}
}
