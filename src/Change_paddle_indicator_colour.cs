/*
 * Colours one page-indicator dot: white when its index is the selected page, background_light
 * otherwise. this_menu picks what it compares against. Value 1 uses
 * Create_Main_Menu.index_to_rotate_to, and value 2 uses the sub-menu index stored for the current
 * menu_type. setup_object stores both values and recolours immediately. Update recolours only
 * while a paddle switch or auto navigation flag is set.
 */
using UnityEngine;

public class Change_paddle_indicator_colour : MonoBehaviour
{

    public GameObject this_object_image;
    int this_icon_index;
    public int this_menu;

    // Use this for initialization
    void Start()
    {
    }

    public void setup_object(int menu, int this_index)
    {
        this_menu = menu;
        this_icon_index = this_index;
        update_icon_colour();
    }

    public void update_icon_colour()
    {
        if (this_menu == 2)
        {
            // sub_menu_index is indexed by menu_type, so menu_type must be within that array's
            // bounds whenever a menu-2 dot recolours.
            if (this_icon_index == Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type])
            {
                this_object_image.GetComponent<UnityEngine.UI.Image>().color = Colours.white;
            }

            if (this_icon_index != Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type])
            {
                this_object_image.GetComponent<UnityEngine.UI.Image>().color = Colours.background_light;
            }

        }

        if (this_menu == 1)
        {
            if (this_icon_index == Create_Main_Menu.index_to_rotate_to)
            {
                this_object_image.GetComponent<UnityEngine.UI.Image>().color = Colours.white;
            }

            if (this_icon_index != Create_Main_Menu.index_to_rotate_to)
            {
                this_object_image.GetComponent<UnityEngine.UI.Image>().color = Colours.background_light;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Recolouring is gated on these flags instead of running every frame, so dots keep their
        // last colour while neither flag is set.
        if (Rotate_main_menus.paddle_icon_switch || Transition_Manager.auto_nav)
        {
            update_icon_colour();
        }

    }
}
