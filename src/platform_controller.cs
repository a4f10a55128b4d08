/*
 * Animates one level platform. On a reset it starts flat, at x scale 0 or a tiny editor value.
 * After a delay staggered by its scale index, it snaps to full width and slides along z to 0.
 * Global GameManager flags drive resets and a collapse to zero width, and the first platform to
 * finish its entrance clears the global reset flag. A platform targeted by SpecialAbilityEvent
 * flashes white on its own material copy, then fades back to its shared block material over 50
 * frames.
 */
using UnityEngine;

public class platform_controller : MonoBehaviour
{
    public float start_scale, this_scale;
    public int this_index, this_scale_index;
    public int timer1;
    int timer2;
    private int time_delay;

    public float start_z, this_z, this_z_acc, this_z_target, original_scale;

    public int this_colour_index;
    public bool change_colour_now;
    public Color original_colour;
    public Color new_colour;
    int timer_pulse;

    Material temp_material;

    float divider;
    public bool editor_active;

    public bool set_up_complete;



    public float glitch_scale_x, glitch_scale_y;
    bool start_glitch_scale = false;
    int glitch_scale_delay;



    public bool reduce_scale;

    public bool reset_this_now;

    bool this_platform_white;



    void Start()
    {
        // The x scale serves as the reference for all three axes, but only x is animated.
        original_scale = transform.localScale.x;
        this_scale = original_scale;

        start_z = transform.position.z;
        this_z = transform.position.z;
        time_delay = 20;

        // In the editor, platforms start at a width of 0.005 instead of 0.
        if (editor_active)
        {
            start_scale = 0.005f;
        }
        if (!editor_active)
        {
            start_scale = 0.0f;
        }

        if (GameManager.reset_platforms)
        {
            this_scale = 0f;
            transform.localScale = new Vector3(this_scale, original_scale, original_scale);
        }
    }

    void OnDestroy()
    {
        Destroy(temp_material);
    }


    public void setup(int scale_index, int array_index, int colour_index, bool in_editor)
    {
        this_index = array_index;
        this_scale_index = scale_index;

        this_colour_index = colour_index;
        editor_active = in_editor;

        if (editor_active)
        {
            start_scale = 0.005f;
        }
        if (!editor_active)
        {
            start_scale = 0.0f;
        }


        // Colour indices 0 and 500 leave original_colour and new_colour unchanged.
        if (colour_index != 0.0f && colour_index != 500)
        {
            original_colour = SceneSingleton<Colours>.Instance.blockMaterials[this_colour_index].color;
            new_colour = original_colour;
        }


    }

    void reset_everything()
    {
        timer1 = 0;
        timer2 = 0;
        this_z_target = 0f;
        this_z_acc = 0f;
        this_scale = 0f;
        if (!editor_active)
        {
            // In the editor z is kept. In play it returns to the generator's start depth so that
            // the slide-in runs again.
            this_z = LevelGenerator.block_start_z;
        }
        transform.localScale = new Vector3(this_scale, original_scale, original_scale);
        set_up_complete = false;
    }

    void Update()
    {


        // A platform resets only while the global flag is up and the platform has been armed,
        // either by finishing its own entrance or by a scale reduction.
        if (GameManager.reset_platforms && reset_this_now)
        {
            reset_everything();
            reset_this_now = false;
        }


        // While the global reduce flag is up, each platform skips its entrance, arms itself for
        // the next reset and starts its own collapse countdown.
        if (GameManager.reduce_platform_scale)
        {
            set_up_complete = true;
            reset_this_now = true;
            reduce_scale = true;
        }



        if (this_colour_index > 0)
        {
            // Only the platform whose index matches the event cell reacts. change_to_white sets
            // cell_index to -1, so the flash fires once.
            if (this_index == SpecialAbilityEvent.cell_index)
            {
                if (SpecialAbilityEvent.cell_id != CELL_ID.FLOAT)
                {

                    change_to_white();
                }
                else
                {
                    // For the float ability the flash waits until float_pulse_status is 1, then
                    // moves it to 2 so the pulse is consumed once.
                    if (SpecialAbilityEvent.float_pulse_status == 1)
                    {
                        SpecialAbilityEvent.float_pulse_status = 2;
                        change_to_white();
                    }

                }
            }

            if (change_colour_now)
            {
                timer_pulse--;

                // The colour shown here is last frame's value. The fade below updates new_colour
                // for the next frame.
                temp_material.color = new_colour;
                divider = 20.0f;
                // timer_pulse starts at 50 and is decremented first, so the platform holds white
                // for the frames at 49 and 48 before it starts fading.
                if (timer_pulse < 48)
                {
                    if (new_colour.r > original_colour.r)
                    {
                        // Each frame closes 1/20 of the remaining gap. For an original red of 0.2,
                        // the channel goes 1.0, 0.96, 0.922, easing toward the original.
                        new_colour.r -= (new_colour.r - original_colour.r) / divider;
                    }
                    if (new_colour.g > original_colour.g)
                    {
                        new_colour.g -= (new_colour.g - original_colour.g) / divider;
                    }
                    if (new_colour.b > original_colour.b)
                    {
                        new_colour.b -= (new_colour.b - original_colour.b) / divider;
                    }


                }


                if (timer_pulse == 0)
                {

                    change_colour_now = false;

                    // The material copy from change_to_white is destroyed and the shared block
                    // material is put back.
                    Destroy(temp_material);
                    GetComponent<Renderer>().sharedMaterial = SceneSingleton<Colours>.Instance.blockMaterials[this_colour_index];

                }

            }
        }

        
        if (!set_up_complete && !reduce_scale)
        {
            timer1++;
            // On the first frame the platform is forced to its start width.
            if (timer1 < 2)
            {
                transform.localScale = new Vector3(start_scale, original_scale, original_scale);
            }
            // The entrance waits 20 + scale_index frames, which staggers the platforms. A platform
            // already at z >= -0.001 never enters this branch.
            if (timer1 > time_delay + this_scale_index && this_z < -0.001f)
            {
                this_scale = original_scale;
                // z moves a quarter of the way to 0 each frame: -1, -0.75, -0.5625 and so on. It
                // snaps to 0 once it rises above -0.05, which completes the entrance.
                this_z -= this_z / 4f;
                if (this_z > -0.05f)
                {
                    this_z = 0.0f;
                    set_up_complete = true;
                    GameManager.reset_platforms = false;
                    reset_this_now = true;
                }
                transform.localScale = new Vector3(this_scale, original_scale, original_scale);
                transform.position = new Vector3(transform.position.x, transform.position.y, this_z);
            }
        }

        if (reduce_scale)
        {
            timer2++;
            // After 30 frames, each frame has a 1 in 5 chance to collapse, because Random.Range(0,
            // 5) returns 0 to 4. Frame 51 forces the collapse. The first platform to collapse
            // clears the global flag.
            if (timer2 > 30)
            {

                if (Random.Range(0, 5) == 1 || timer2 > 50)
                {

                    GameManager.reduce_platform_scale = false;
                    reduce_scale = false;
                    this_scale = 0.0f;
                }

                transform.localScale = new Vector3(this_scale, original_scale, original_scale);
            }
        }
    }
    void change_to_white()
    {
        new_colour = Color.white;
        // Renderer.material gives this renderer its own copy, so only this platform turns white.
        // The copy is destroyed when the pulse ends or in OnDestroy.
        temp_material = GetComponent<Renderer>().material;
        change_colour_now = true;
        timer_pulse = 50;    
        SpecialAbilityEvent.cell_index = -1;
    }
}
