/*
 * Vertical physics for the sticky ability. A tap switches back to default physics, reports the tap
 * and advances the solution index. Each physics step applies gravity, works out the cell the
 * player would move into, and then zeroes the velocity so the player stays in place.
 */
using UnityEngine;

public class sticky_y_physics : BaseYPhysicsHandler
{
    public override bool OnInputPressed(ref float yVelocity, float height)
    {

        PhysicsAbilityChangeEvent physicsAbilityChangeEvent = new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.DEFAULT);
        EventsManager.Raise(physicsAbilityChangeEvent);

        EventsManager.Raise(new Player_Taps_For_Event());


        // Keeps solution_index at or below the last index of live_taps_recorded_.
        if (PlayerController.solution_index < Solution_Manager.live_taps_recorded_.Length - 1)
        {
            PlayerController.solution_index++;
        }


        return true;
    }


    public override void UpdateYPhysics(ref float yVelocity, float direction)
    {

        base.UpdateYPhysics(ref yVelocity, direction);


        yVelocity += GetGravityValueToUse() * timeScale * Time.fixedDeltaTime;


        float tile_width = 0.75f;

        int direction_int;
        if (yVelocity > 0.0f)
        {
            direction_int = 1;
        }
        else
        {
            direction_int = 0;
        }


        int current_cell = 0;
        int next_cell = 0;

        int delta_cell = 0;

        // Moving up shifts the cell lookup 0.48 upward; moving down or standing still adds
        // nothing.
        float extra_range = direction_int * 0.48f;


        check_for_empty_cell(transformToTrack.position.y + yVelocity * Time.deltaTime);

        // Example: at y 1.0 moving up at 3 with a fixedDeltaTime of 0.02, current is floor(1.48 /
        // 0.75) = 1, next is floor(1.54 / 0.75) = 2, and delta is 1. Abs folds negative rows onto
        // positive indices, so y -0.1 moving down gives cell 1.
        next_cell = Mathf.Abs(Mathf.FloorToInt((extra_range + transformToTrack.position.y + yVelocity * Time.fixedDeltaTime) / tile_width));
        current_cell = Mathf.Abs(Mathf.FloorToInt((transformToTrack.position.y + extra_range) / tile_width));
        delta_cell = next_cell - current_cell;



        // Velocity is zeroed before OnCellLanded, so the handler sees zero and the player does not
        // drift while stuck.
        yVelocity = 0;

        OnCellLanded(ref yVelocity, next_cell, delta_cell, current_cell , 0 , true);

        float modifier = 0.5f;
        // The death check looks 0.5 above the position, using whatever velocity OnCellLanded
        // leaves.
        CheckForDeathCell(transformToTrack.position.y + yVelocity * Time.deltaTime + modifier);
    }

}
