/*
 * Spawns a burst of pooled particles. set_up stores the size, speed, count and position settings,
 * and create_fragments must then be called to draw particles from the pool and configure each one
 * with those settings. The container hides itself after about 200 frames so the pool can reuse it.
 */
using UnityEngine;


public class PARTICLES_player_manager : MonoBehaviour
{
    public GameObject fragments;
    public GameObject parent;
    int timer1;
    float scale_range;
    float this_scale_range_min, this_scale_range_max, this_speed_multi, this_floor_hit;
    int this_particles_min, this_particles_max;
    float spray_aspect_ratio, this_scale_absolute_max;
    float player_x, player_y;


    public void create_fragments(float container_angle, int type)
    {
        transform.rotation = Quaternion.Euler(0f, 0f, container_angle);


        // The upper bound is drawn again on every pass and is exclusive. The count therefore stays
        // below this_particles_max and is not one fixed draw.
        for (int a = 0; a < Random.Range(this_particles_min, this_particles_max); a++)
        {
            scale_range = Random.Range(this_scale_range_min, this_scale_range_max);
            if (scale_range > this_scale_absolute_max)
            {
                scale_range = this_scale_absolute_max;
            }

            // When the pool has nothing free the particle is skipped, so a burst may come out
            // smaller than its drawn count.
            GameObject bullet = OBJECT_POOLER.SharedInstance.GetPooledObject("particle_generic");

            if (bullet != null)
            {
                bullet.SetActive(true);
                bullet.transform.SetParent(parent.transform, false);
                // The scale is written before set_up because type 1 particles read their start
                // size from localScale.x.
                bullet.transform.localScale = new Vector3(scale_range, scale_range, 1f);
                bullet.GetComponent<PARTICLES_behaviour>().set_up(scale_range, this_speed_multi, spray_aspect_ratio , player_x, player_y,  type);
            }
        }
    }
    public void set_up(float scale_min, float scale_max, float speed_multi, int num_particles_min, int num_particles_max, float aspect_ratio, float scale_absolote_max , float x_pos, float y_pos)
    {
        this_scale_range_min = scale_min;
        this_scale_range_max = scale_max;
        this_speed_multi = speed_multi;
        this_particles_min = num_particles_min;
        this_particles_max = num_particles_max;
        spray_aspect_ratio = aspect_ratio;
        this_scale_absolute_max = scale_absolote_max;
        player_x = x_pos;
        player_y = y_pos;
    }


    void Update()
    {
        timer1++;

        // This counts frames, not seconds. The timer is reset so that a reused container gets the
        // full span again.
        if (timer1 > 200)
        {
            gameObject.SetActive(false);
            timer1 = 0;
        }
    }
}
