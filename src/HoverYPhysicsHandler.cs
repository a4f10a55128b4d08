using UnityEngine;

/// <summary>
/// This class controls the y physics of our jumping endless runner game, feel free to adjust these values and experiment until you like it
/// </summary>
public class HoverYPhysicsHandler : BaseYPhysicsHandler
{

    /// <summary>
    /// Any tap leaves hover, going back to default physics.
    /// </summary>
    public override bool OnInputPressed(ref float yVelocity, float height)
    {
        Debug.Log("HOVER STUFF happening");
        PhysicsAbilityChangeEvent e = new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.DEFAULT);
        EventsManager.Raise(e);
        EventsManager.Raise(new Player_Taps_For_Event());
        TrailManager.float_trail_active = false;
        if (PlayerController.solution_index < Solution_Manager.live_taps_recorded_.Length - 1)
        {
            PlayerController.solution_index++;
        }

        return true;
    }

    public override void UpdateYPhysics(ref float yVelocity, float direction)
    {
        base.UpdateYPhysics(ref yVelocity, direction);

        // apply gravity
        yVelocity += GetGravityValueToUse() * timeScale * Time.fixedDeltaTime;
        // apply border padding
        int positionAdd = 0;
        if (yVelocity > 0)
        {
            positionAdd = 1;
        }
        else
        {
            positionAdd = 0;
        }

        // calculate potential mixedLayerIndices to check for collisions
        int currentLayer = 0;
        int targetLayerWithCurrentSpeed = 0;
        int frameDifference = 0;

        float cellPosOffset = positionAdd * 0.48f;

        targetLayerWithCurrentSpeed =
            Mathf.Abs(Mathf.FloorToInt((cellPosOffset + transformToTrack.position.y + yVelocity * Time.fixedDeltaTime) / 0.75f));
        currentLayer = Mathf.Abs(Mathf.FloorToInt((transformToTrack.position.y + cellPosOffset) / 0.75f));

        // Collision check
        frameDifference = targetLayerWithCurrentSpeed - currentLayer;

        yVelocity = 0;
        OnCellLanded(ref yVelocity, targetLayerWithCurrentSpeed, frameDifference, currentLayer, 0, false);
        // yVelocity is already 0 here, so this checks the current position.
        CheckForDeathCell(transformToTrack.position.y + yVelocity * Time.deltaTime);
    }
}
