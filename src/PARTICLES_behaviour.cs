/*
 * Drives one pooled particle. set_up gives it a random velocity, a colour, a start position and a
 * rotation. Update then moves it, slows it and shrinks it each frame until the particle is hidden
 * again. Type 1 particles shrink at a fixed rate, while types 2 and 3 are firework streaks whose
 * size follows their speed. When a firework particle fades it may start another burst through
 * player_particles, reading and changing the static chain counters it shares with that class.
 * Every firework particle also hides while that class holds its global inactive flag up.
 */
using UnityEngine;
using System;


public class PARTICLES_behaviour : MonoBehaviour {

    float this_x, this_y, speed_x, speed_y, range, this_scale, this_scale_fixed, spray_x_multi, spray_y_multi;
    int this_index;
    float angle, start_speed_x, start_speed_y, this_speed;
    int this_type;


    float integer_01;




    public void set_up(float this_scale_here, float speed_multiplier, float spray_aspect_ratio, float x_pos, float y_pos, int type)
    {

        range = 1.8f;
        this_type = type;
        // The two multipliers are reciprocal around 0.5. A ratio of 0.5 gives 1 on both axes, a
        // round spray. A ratio of 0.1 gives 5 horizontally and 0.2 vertically, a wide, flat spray.
        spray_x_multi = 0.5f / spray_aspect_ratio;
        spray_y_multi = spray_aspect_ratio / 0.5f;

        speed_x = UnityEngine.Random.Range(-range, range) * speed_multiplier*spray_x_multi;
        speed_y = UnityEngine.Random.Range(-range, range) * speed_multiplier*spray_y_multi;

        start_speed_x = speed_x;
        start_speed_y = speed_y;



        if (type == 1)
        {
            // Type 1 keeps the size the caller already wrote to localScale before calling set_up.
            this_scale = transform.localScale.x;
            angle = UnityEngine.Random.Range(0, 360);
        }
        if (type == 2 || type == 3)
        {
            scale_to_match_speed();
            // Atan2 takes (x, y) here, so the angle is measured from the +y axis. With the -angle
            // + 90 rotation below, the sprite's local x axis points along its velocity.
            angle = Mathf.Atan2(start_speed_x, start_speed_y) * 180 / Mathf.PI;
        }


        if (type ==  1)
        {
            GetComponent<SpriteRenderer>().color = Colours.pure_white;
        }
        if (type ==  2)
        {
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                GetComponent<SpriteRenderer>().color = Colours.PLAY_menu_colour_[ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex];
            }
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                GetComponent<SpriteRenderer>().color = Colours.UI_explore ;
            }
        }
        if (type ==  3)
        {
            GetComponent<SpriteRenderer>().color = Colours.pure_white;
        }



        this_x = x_pos;
        this_y = y_pos;




        transform.localPosition = new Vector3(this_x, this_y, 0f);
        transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -angle+90f));





    }

    void scale_to_match_speed()
    {
        this_speed = Mathf.Sqrt(speed_x * speed_x + speed_y * speed_y);
        this_scale = 0.1f + this_speed * 50f;
    }
    void Update () {

        this_x += speed_x;
        this_y += speed_y;

        // Speed decays by 5% per frame, not per second. A firework's scale of 0.1 + speed * 50
        // therefore drops below 0.5 once speed falls under 0.008.
        speed_x *= 0.95f;
        speed_y *= 0.95f;

        if (this_type == 1)
        {
            this_scale -= 0.2f;
            transform.localScale = new Vector3(this_scale * 1f, this_scale * 1f, 1f);
        }
        if (this_type == 2 || this_type == 3)
        {
            scale_to_match_speed();
            // Height is scale / 18 + 1.3, so a streak at scale 18 is 2.3 tall while its width
            // tracks speed directly.
            transform.localScale = new Vector3(this_scale, this_scale / 18f + 1.3f, 1f);
        }





        transform.localPosition = new Vector3(this_x, this_y, 0f);

        


        if (this_scale < 0.5f) {

            // Random.Range with int arguments returns 0 to 99, so r / 100 is always below a
            // probability of 1.0. The odds fall by 20% after each burst: 1.0, 0.8, 0.64 and so on.
            // Independently of the roll, a positive fireworks_remaining forces the next burst.
            integer_01 = UnityEngine.Random.Range(0, 100);

            if ((integer_01) / 100f < player_particles.firework_quantity_probability || player_particles.fireworks_remaining > 0)
            {
                if (this_type == 2 || this_type == 3)
                {
                    player_particles.firework_quantity_probability *= 0.8f;
                    player_particles.Instance.subsequent_end_of_level_fireworks(transform.localPosition.x, transform.localPosition.y);
                    player_particles.fireworks_remaining--;
                }
            }
            // The position is zeroed before the object goes back to the pool.
            this_x = 0;
            this_y = 0;
            gameObject.SetActive(false);
        }
        // Type 1 particles ignore the global flag and only hide by shrinking.
        if (player_particles.make_all_particles_inactive)
        {
            if (this_type == 2 || this_type == 3)
            {
                gameObject.SetActive(false);
                this_x = 0;
                this_y = 0;
            }
        }
    }
}
