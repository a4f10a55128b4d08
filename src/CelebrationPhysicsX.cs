/*
 * Overrides the x update with an empty body, so no wall checks or rotation run.
 */
using UnityEngine;

public class CelebrationPhysicsX : BaseXPhysicsHandler
{
    public override void UpdateXPhysics(ref float speed)
    {
    }
}
