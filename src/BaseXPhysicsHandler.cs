using UnityEngine;

/// <summary>
/// A base class that you can inherit from to easily add new x physics (left and right movement)behaviour to
/// the player object
/// </summary>
public class BaseXPhysicsHandler : MonoBehaviour
{
    public delegate void OnWallHit();

    [SerializeField] protected Transform transformToTrack;

    public OnWallHit wallHit;

    public static int cell_coin_index;

    private float lastValue;

    /// <summary>
    /// Initializes the physics handler with the function to call when the player object hits a wall
    /// </summary>
    /// <param name="wallHitFunction">the function to call when the player object hits a wall</param>
    public virtual void Initialize(OnWallHit wallHitFunction)
    {
        wallHit = wallHitFunction;
    }

    /// <summary>
    /// to be called when this component shouldn't be updated anymore.
    /// </summary>
    public virtual void Deactivate()
    {

    }

    /// <summary>
    /// Updates the x physics of the object, this just sends the parameters into the schematic class to calculate
    /// where the player object should be.
    /// </summary>
    /// <param name="speed">The platform set speed to check for wall hits</param>
    public virtual void UpdateXPhysics(ref float speed)
    {
        // Checking if we hit a wall
        int speedSign = (int)Mathf.Sign(speed);
        int numberOfCellsToCheckNext = 0;
        int numberOfCellsToCheckCurrent = 0;

        // Lookahead counts are only computed for a non-zero speed, so for zero speed both loops
        // run exactly once.
        if (speed != 0f)
        {
            numberOfCellsToCheckNext = LevelSchematicManager.Instance.GetTargetSegmentWithSpeed(speed, 0, transformToTrack.position.y, 0, 1);
            numberOfCellsToCheckCurrent = LevelSchematicManager.Instance.GetTargetSegmentWithSpeed(speed, 0, transformToTrack.position.y, 0, 0);
        }

        // CHECK
        bool hitPlace = false;
        // Only the sign of this probe is used to pick the neighbouring column; its magnitude stays
        // fixed at 0.01.
        Vector2 velocity = new Vector2(0.01f * speedSign, 0);
        for (int i = 0; i < Mathf.Abs(numberOfCellsToCheckCurrent) + 1; i++)
        {
            velocity.y = 0;
            int arrayIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, velocity);
            int offsetNumber = Utilities.GetCellOffsetFromIndex(arrayIndex, i * speedSign, 0);

            // The cell at the offset is the one tested as a wall; its two neighbours are read only
            // for the coin check.
            CELL_ID nextNextCellID = LevelSchematicManager.Instance.GetCellAtTargetIndex(offsetNumber);
            CELL_ID nextCellID = LevelSchematicManager.Instance.GetCellAtTargetIndex(offsetNumber - 1);
            CELL_ID prevCell = LevelSchematicManager.Instance.GetCellAtTargetIndex(offsetNumber + 1);

            // Records the offset whenever any of the three cells is a coin, and resets to 0
            // otherwise, so the value reflects only the latest loop pass.
            if (nextCellID == CELL_ID.COIN || nextNextCellID == CELL_ID.COIN || prevCell == CELL_ID.COIN)
                cell_coin_index = offsetNumber;
            else
                cell_coin_index = 0;
            // Coins are passable, so they never cause a bounce.
            if ((nextNextCellID != CELL_ID.NONE) && (nextNextCellID != CELL_ID.COIN))
            {
                hitPlace = true;
                if(nextNextCellID == CELL_ID.DEATH)
                    EventsManager.Raise(new AbilityCellOverlapEvent(CELL_ID.DEATH, true, offsetNumber));
                // Order matters: snap to the nearest threshold, undo last frame's rotation, then
                // snap the angle before reversing speed.
                LevelSchematicManager.Instance.RotateToNearestThreshold(offsetNumber, speed);
                // reverse - rotation
                LevelSchematicManager.Instance.RotateTransformWithoutDeltaTime(-lastValue);
                LevelSchematicManager.Instance.snap_rotation_angle();
                WallHit();
                // Reversing through the ref parameter makes the caller move the opposite way from
                // the next frame on.
                speed = -speed;
                break;
            }
        }

        // The second scan only runs when the first found no wall, so one frame never bounces
        // twice.
        if (!hitPlace)
        {
            for (int i = 0; i < Mathf.Abs(numberOfCellsToCheckNext) + 1; i++)
            {
                velocity.y = 0;
                int arrayIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, velocity);
                int offsetNumber = Utilities.GetCellOffsetFromIndex(arrayIndex, i * speedSign, 0);

                CELL_ID nextCellID = LevelSchematicManager.Instance.GetCellAtTargetIndex(offsetNumber);
                if ((nextCellID != CELL_ID.NONE) && (nextCellID != CELL_ID.COIN))
                {
                    hitPlace = true;
                    LevelSchematicManager.Instance.RotateToNearestThreshold(offsetNumber, speed);
                    // reverse - rotation 
                    LevelSchematicManager.Instance.RotateTransformWithoutDeltaTime(-lastValue);
                    WallHit();
                    speed = -speed;
                    break;
                }
            }
        }
        // Rotation is applied only on frames without a bounce, and its result is stored so a later
        // bounce can undo exactly that amount.
        if (!hitPlace)
        lastValue = LevelSchematicManager.Instance.RotateTransform(speed);
    }

    protected virtual void WallHit()
    {
        if (wallHit != null)
            wallHit();
    }

    public virtual void OnPlayerInput() { }
}
