using UnityEngine;

/// <summary>
/// This class controls the y physics of our jumping endless runner game, feel free to adjust these values and experiment until you like it
/// </summary>
public class CelebrationPhysicsY : BaseYPhysicsHandler
{
    /// <summary>
    /// Gravity only slows a rise; once velocity would turn negative it is clamped, so the player
    /// stops rising and never falls.
    /// </summary>
    public override void UpdateYPhysics(ref float yVelocity, float direction)
    {
        base.UpdateYPhysics(ref yVelocity, direction);
        // apply gravity
        yVelocity += GetGravityValueToUse() * timeScale * Time.deltaTime;
        // if moving down then stop
        if (yVelocity < 0)
            yVelocity = 0;
        // Zeroing this stops effects from reacting to celebration movement.
        DefaultYPhysicsHandler.y_scale_for_effects = 0;
    }

    public override bool OnInputPressed(ref float yVelocity, float height)
    {
        return false;
    }

    public override void MakePlayerJump(ref float yVelocity, float height)
    {
         // Takeoff speed needed to reach the given height under scaled gravity.
         yVelocity = Mathf.Sqrt(-2 * (GetGravityValueToUse() * timeScale) * height);
    }
}
