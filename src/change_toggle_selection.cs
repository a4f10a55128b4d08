/*
 * Drives one toggle in the level editor's palette, background or canvas-size picker, chosen by
 * which bool is set. During the create tutorial it locks palette toggles to the current step. When
 * POP_UP_generic's selected index and unlock_index_selected both equal this toggle's index, it
 * turns on, applies the choice and flashes its image white. It then sets unlock_index_selected to
 * a sentinel so the choice applies once. Each frame the image colour eases back toward its
 * starting colour.
 */
using UnityEngine;
using UnityEngine.UI;


public class change_toggle_selection : MonoBehaviour
{
    public int this_index;

    Toggle this_toggle;

    public bool palette_colour;
    public bool background_colour;
    public bool canvas_size;
    public float red_start;
    public float green_start;
    public float blue_start;
    public float red;
    public float green;
    public float blue;

    public Image butt_image;
    byte colour_multiplier = 100;



    // Use this for initialization
    void Start()
    {
        this_toggle = GetComponent<Toggle>();
        // The starting colour is kept in 0–255 units. The fade below divides by 255 to get back to
        // Color's 0–1 range.
        red_start = GetComponent<Image>().color.r * 255;
        green_start = GetComponent<Image>().color.g * 255;
        blue_start = GetComponent<Image>().color.b * 255;

        butt_image = GetComponent<Image>();

        red = red_start;
        green = green_start;
        blue = blue_start;
    }



    public void set_up(int index)
    {
        this_index = index;
    }


    void Update()
    {


        //tutorial controller
        if (palette_colour == true)
        {
            // Tutorial step 7 turns index 0 on and leaves only indexes 0 and 2 enabled. Step 8
            // leaves only index 2 enabled. Later steps re-enable everything.
            if (TUTORIALS.tutorial_active == true)
            {
                if (TUTORIALS.tutorial_create_index == 7)
                {
                    if (this_index == 0)
                    {
                        this_toggle.isOn = true;
                    }

                    if (this_index != 0 && this_index != 2)
                    {
                        this_toggle.enabled = false;
                    }


                }



                if (TUTORIALS.tutorial_create_index == 8)
                {
                    if (this_index != 2)
                    {
                        this_toggle.enabled = false;
                    }


                }


                if (TUTORIALS.tutorial_create_index > 8)
                {
                    this_toggle.enabled = true;
                }
            }
        }



        //change palette colour
        if (palette_colour == true)
        {
            if (POP_UP_generic.palette_colour_selected == this_index)
            {
                // Applying needs both indexes to match. Setting unlock_index_selected to 9999999
                // afterwards stops the same choice from re-applying on later frames.
                if (POP_UP_generic.unlock_index_selected == this_index)
                {
                    this_toggle.isOn = true;



                    //change colour
                    if (this_index == 3)
                    {
                        SceneSingleton<ColorToggle>.Instance.OnToggle(CELL_ID.JUMP);
                    }

                    if (this_index == 4)
                    {
                        SceneSingleton<ColorToggle>.Instance.OnToggle(CELL_ID.SPEED);
                    }

                    if (this_index == 5)
                    {
                        SceneSingleton<ColorToggle>.Instance.OnToggle(CELL_ID.DEATH);
                    }

                    if (this_index == 6)
                    {
                        SceneSingleton<ColorToggle>.Instance.OnToggle(CELL_ID.FLOAT);
                    }

                    if (this_index == 7)
                    {
                        SceneSingleton<ColorToggle>.Instance.OnToggle(CELL_ID.TELEPORT);
                    }

                    if (this_index == 8)
                    {
                        SceneSingleton<ColorToggle>.Instance.OnToggle(CELL_ID.STICKY);
                    }




                    // The channels jump to full white, and the fade at the end of Update brings
                    // them back down.
                    red = 255;
                    green = 255;
                    blue = 255;
                    POP_UP_generic.unlock_index_selected = 9999999;


                }



            }
        }


        //change background colour
        if (background_colour == true)
        {
            if (POP_UP_generic.background_colour_selected == this_index)
            {
                if (POP_UP_generic.unlock_index_selected == this_index)
                {
                    this_toggle.isOn = true;

                    SceneSingleton<POP_UP_generic>.Instance.select_background(this_index);

                    red = 255;
                    green = 255;
                    blue = 255;
                    POP_UP_generic.unlock_index_selected = 9999999;
                }



            }
        }


        //change canvas size


        if (canvas_size == true)
        {
            if (POP_UP_generic.canvas_size_selected == this_index)
            {
                if (POP_UP_generic.unlock_index_selected == this_index)
                {
                    this_toggle.isOn = true;

                    // The canvas size is passed to the web manager as the same index this toggle
                    // holds.
                    SceneSingleton<Editor_web_manager>.Instance.change_canvas_size(this_index);

                    red = 255;
                    green = 255;
                    blue = 255;
                    POP_UP_generic.unlock_index_selected = 9999999;
                }
            }
        }

        // Each frame the image is coloured, then each channel drops by 1/30 of its gap. Starting
        // from 255 with a start value of 100, red goes to about 249.8, then 244.7. The fade stops
        // once every channel is within 1 above its start.
        if ((red - red_start) > 1 || (green - green_start) > 1 || (blue - blue_start) > 1)
        {
            butt_image.color = new Color(red / 255, green / 255, blue / 255);
            red -= (red - red_start) / 30;
            green -= (green - green_start) / 30;
            blue -= (blue - blue_start) / 30;
        }
    }
}
