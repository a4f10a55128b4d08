/*
 * Draws a player trail with a LineRenderer, sampling the player position each frame into a list
 * capped by maxVertCount. The boolean flags pick an index that sets the vertical offset, the
 * material and which game events end the trail. Once a trail stops generating, its width fades
 * over decayDelay seconds, and reset_trail then clears it and deactivates the object. Listeners
 * are added on the first enable and removed only on destroy, and setup starts each new trail.
 * reset_trail also clears the TrailManager static flags that mark the speed, float and stick
 * trails as active.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TRAIL_controller : MonoBehaviour
{



    LineRenderer lineRenderer;

    public int timer;


    public bool trails_jump, trails_speed, trails_float, trails_warp , trails_stick;
    public int index;

    public float startLineWidth , line_reduction_timer;


    public int vertex_count = 1;

    public List<Vector3> positions = new List<Vector3>();


    public int maxVertCount = 200;
    public float decayDelay;

    public bool trail_generating = true;

    public bool condition_1, condition_2;

    public float type_offset_y;

    int offset_timer;
    bool offset_switch;

    int listerners_added;
    bool set_up_listeners;

    private void OnEnable()
    {
        // The guard stops a re-enabled trail from registering its handlers again. OnDisable leaves
        // them registered.
        if (!set_up_listeners) {
            add_all_listeners();
            set_up_listeners = true;
        }
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
        remove_all_listeners();
    }




    void add_all_listeners()
    {

        lineRenderer = transform.GetComponent<LineRenderer>();

        // Later flags overwrite earlier ones, so if several are set the last true one in this
        // order decides the index.
        if (trails_jump) { index = 2; }
        if (trails_speed) { index = 3; }
        if (trails_float) { index = 4; }
        if (trails_warp) { index = 5; }
        if (trails_stick) { index = 7; }

        // Captured once so that reset_trail can restore the full width after the fade has shrunk
        // it.
        startLineWidth = lineRenderer.widthMultiplier;


        if (index == 3)
        {
            type_offset_y = -0.05f;
            listerners_added++;
        }



        if (index == 4)
        {
            type_offset_y = 0.05f;
        }

        if (index == 7)
        {
            type_offset_y = 0.05f;
        }


        // The index also selects the material. If no Colours instance exists, the renderer keeps
        // the material it already has.
        if (Colours.Instance != null)
        {
            lineRenderer.sharedMaterial = Colours.Instance.blockMaterials[index];
        }



        if (index == 2)
        {
            EventsManager.AddListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
        }


        if (index == 3)
        {
            EventsManager.AddListener<OnSpeedEventFinished>(On_speed_finished);
            EventsManager.AddListener<WarpEvent>(warp_happened);
        }



        if (index == 4)
        {
            EventsManager.AddListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
            EventsManager.AddListener<BasePhysicsHandlerChange>(On_physics_changed);
            EventsManager.AddListener<WarpEvent>(warp_happened);
        }

        if (index == 7)
        {
            EventsManager.AddListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
            EventsManager.AddListener<BasePhysicsHandlerChange>(On_physics_changed);
        }



        EventsManager.AddListener<OnPlayerDeath>(On_Death);
        EventsManager.AddListener<OnAllCoinsCollected>(On_complete_level);
        EventsManager.AddListener<ResetEvent>(On_reset);

    }

    /// <summary>
    /// Mirrors add_all_listeners branch by branch and depends on index being the same as when the
    /// listeners were added.
    /// </summary>
    void remove_all_listeners()
    {
        if (index == 2)
        {
            EventsManager.RemoveListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
        }



        if (index == 3)
        {
            EventsManager.RemoveListener<OnSpeedEventFinished>(On_speed_finished);
            EventsManager.RemoveListener<WarpEvent>(warp_happened);
        }

        if (index == 4)
        {
            EventsManager.RemoveListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
            EventsManager.RemoveListener<BasePhysicsHandlerChange>(On_physics_changed);
            EventsManager.RemoveListener<WarpEvent>(warp_happened);
        }

        if (index == 7)
        {
            EventsManager.RemoveListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
            EventsManager.RemoveListener<BasePhysicsHandlerChange>(On_physics_changed);
        }

        EventsManager.RemoveListener<OnPlayerDeath>(On_Death);
        EventsManager.RemoveListener<OnAllCoinsCollected>(On_complete_level);
        EventsManager.RemoveListener<ResetEvent>(On_reset);
    }











    public void setup(bool generate_trail)
    {

        trail_generating = generate_trail;

        condition_1 = false;
        condition_2 = false;


        // A warp trail is seeded with the current position and a vertex_count of 0. The first
        // Update only advances the count. The second Update adds another point and ends the trail,
        // which leaves a two-point line.
        if (index == 5)
        {
            vertex_count = 0;
            lineRenderer.positionCount = vertex_count;

            positions.Add(LevelSchematicManager.Instance.GetPlayerPosition(type_offset_y));
            lineRenderer.SetPositions(positions.ToArray());
        }

    }







    void Update()
    {

        // vertex_count is 0 right after reset_trail, so the first frame after a reset adds nothing
        // and only advances the count to 1.
        if (trail_generating && vertex_count > 0)
        {
            // Float and stick trails end only after both a physics change (condition_1) and a
            // qualifying floor or ceiling hit (condition_2) have occurred.
            if (index == 4 && condition_1 && condition_2)
            {
                trail_generating = false;
                TrailManager.float_trail_active = false;
                condition_1 = false;
                condition_2 = false;
            }
            if (index == 7 && condition_1 && condition_2)
            {
                trail_generating = false;
                TrailManager.stick_trail_active = false;
                condition_1 = false;
                condition_2 = false;
            }

            if (index == 5)
            {
                // The warp trail already holds its seed point, so it needs one slot more than
                // vertex_count.
                lineRenderer.positionCount = vertex_count + 1;
            }
            else
            {
                lineRenderer.positionCount = vertex_count;
            }


            positions.Add(LevelSchematicManager.Instance.GetPlayerPosition(type_offset_y));



            if (index == 5 & vertex_count == 1)
            {
                trail_generating = false;
                EventsManager.Raise(new WarpEvent_finished());
            }


            // Drops the oldest point. With maxVertCount at 200, the list reaches 200 points and
            // one is removed, leaving 199. After the increment below, the next frame starts at 200
            // again, so the line holds 199 points steadily.
            if (lineRenderer.positionCount >= maxVertCount)
            {
                positions.RemoveAt(0);
                vertex_count--;
                lineRenderer.positionCount = vertex_count;
            }

            lineRenderer.SetPositions(positions.ToArray());
        }



        // Runs every frame once generation has stopped, and this includes a trail that never
        // started.
        if (!trail_generating)
        {
            reduce_width();
        }

        // Counts up every frame, even while the trail is not generating.
        vertex_count += 1;
        timer++;

    }

    void OnFloorOrCeilingHit(OnCeilingOrFloorHit hit)
    {
        if (index == 2)
        {
            trail_generating = false;
        }

        if (index == 4)
        {
            condition_2 = true;
        }

        // Stick trails count only hits made while moving downward, that is, with a negative
        // velocity before the hit.
        if (index == 7)
        {

            if (hit.yVelocityBeforeHit < 0.0f)
            {
                condition_2 = true;
            }
        }
    }
    void On_speed_finished(OnSpeedEventFinished whatever)
    {
        if (index == 3)
        {
            trail_generating = false;
            TrailManager.speed_trail_active = false;
        }
    }
    void On_physics_changed(BasePhysicsHandlerChange whatever)
    {

        if (index == 4 || index == 7)
        {



            condition_1 = true;



        }
    }




    /// <summary>
    /// Death and reset clear the trail immediately instead of letting it fade.
    /// </summary>
    void On_Death(OnPlayerDeath playerDeath)
    {
        reset_trail();
    }

    void warp_happened(WarpEvent warpEvt)
    {
        if (index == 3)
        {
            trail_generating = false;
            TrailManager.speed_trail_active = false;
        }
        if (index == 4)
        {
            trail_generating = false;
            TrailManager.float_trail_active = false;
        }
    }
    /// <summary>
    /// Completing the level only stops sampling. The trail then fades out through reduce_width.
    /// </summary>
    void On_complete_level(OnAllCoinsCollected whatever)
    {
        trail_generating = false;
    }
    void On_reset(ResetEvent whatevs)
    {
        reset_trail();
    }











    void reduce_width()
    {
        // Width falls linearly over decayDelay seconds: with a decayDelay of 0.5, it is half of
        // startLineWidth after 0.25 s. A decayDelay of 0 goes straight to reset_trail.
        if (line_reduction_timer < decayDelay)
        {
            lineRenderer.widthMultiplier = Mathf.Lerp(startLineWidth, 0, line_reduction_timer / decayDelay);
            line_reduction_timer += Time.deltaTime;
        }
        else
        {
            reset_trail();
        }
    }

    void reset_trail()
    {
        timer = 0;
        vertex_count = 0;
        line_reduction_timer = 0;
        positions.Clear();
        lineRenderer.widthMultiplier = startLineWidth;
        lineRenderer.positionCount = 0;


        // Clears every trail-active flag, whichever trail type is being reset.
        TrailManager.speed_trail_active = false;
        TrailManager.float_trail_active = false;
        TrailManager.stick_trail_active = false;

        // Deactivating the object stops Update until it is enabled again.
        gameObject.SetActive(false);
    }

}
