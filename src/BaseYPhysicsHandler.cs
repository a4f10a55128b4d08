using UnityEngine;

/// <summary>
/// A base class that you can inherit from to easily add new y physics behaviour to the player object 
/// (up and down movement from gravity like behaviour)
/// </summary>
public class BaseYPhysicsHandler : MonoBehaviour
{
    /// <summary>
    /// When false, the fixed default gravity below is used instead of customGravityValue.
    /// </summary>
    [SerializeField] protected bool customGravity;
    [SerializeField] protected float customGravityValue = -9.81f;
    [SerializeField] protected Transform transformToTrack;
    [SerializeField] protected float timeScale = 10f;

    protected bool inputAllowed = true;
    /// <summary>
    /// -1 means no ability platform was last triggered, so the next one always counts as new.
    /// </summary>
    protected int previousAbilityPlatformIndex = -1;
    float platformRange;

    int death_index = 0;
    int temp_death_index = 0;
    float death_check_y_velocity;

    /// <summary>
    /// Initializes the physics handler and determines the range of the platform
    /// </summary>
    /// <param name="platformRange">the range of the platform the player is on</param>
    public virtual void Initialize(float platformRange)
    {
        this.platformRange = platformRange;
    }

    /// <summary>
    /// to be called when this component shouldn't be updated anymore
    /// </summary>
    public virtual void Deactivate()
    {

    }

    /// <summary>
    /// Updates the y physics of the object
    /// </summary>
    /// <param name="yVelocity">The current y velocity to be updated</param>
    /// <param name="direction">The direction the platform is currently going in</param>
    public virtual void UpdateYPhysics(ref float yVelocity, float direction)
    {
        
    }

    /// <summary>
    /// Always negative in the default case; jump and time formulas take a square root of values
    /// that need negative gravity.
    /// </summary>
    protected virtual float GetGravityValueToUse()
    {
        if (customGravity)
        {
            return customGravityValue;
        }
        else
        {
            return -14.8f;
        }
    }

    protected void OnCellLanded(ref float yVelocity, int targetLayerWithCurrentSpeed, int frameDifference, int currentLayer, int index, bool sticky)
    {
        // calls event for screenshake if cell hit is fast enough
        if (Mathf.Abs(yVelocity) > 0)
        {
            EventsManager.Raise(new OnCeilingOrFloorHit(yVelocity));
        }
        // Keeps the pre-landing velocity so the ability checks below can tell a fall from an
        // upward hit after yVelocity is zeroed.
        float tempFixHit = yVelocity;

        // Snaps the player to the platform
        yVelocity = 0;
        // The layer argument passed in is overwritten here. Example: currentLayer 3, index 1,
        // falling gives layer 2.
        targetLayerWithCurrentSpeed = currentLayer + index * (int)Mathf.Sign(frameDifference);

        // Layers are 0.75 units tall. Above the centre the position is positive, below it is
        // mirrored and negated.
        if (transformToTrack.position.y > 0)
        {
            float y_trans = 0.75f * targetLayerWithCurrentSpeed;
            if (frameDifference > 0)
            {
                // Rising into a cell stops 0.27 under the next layer boundary. Example: layer 2
                // gives 1.5 + 0.27 = 1.77.
                y_trans = y_trans + 0.27f;
            }
            float sticky_trans = 0;
            if (sticky)
            {
                sticky_trans = 0.2f;
            }
            else
            {
                sticky_trans = 0;
            }
            transformToTrack.position = new Vector3(transformToTrack.position.x, y_trans + sticky_trans, 0);
        }
        else
        {
            float y_trans = 0.75f * targetLayerWithCurrentSpeed;
            if (frameDifference < 0)
            {
                y_trans = y_trans - 0.27f;
            }
            float sticky_trans = 0;
            if (sticky)
            {
                sticky_trans = 0.2f;
            }
            else
            {
                sticky_trans = 0;
            }
            transformToTrack.position = new Vector3(transformToTrack.position.x, -y_trans + sticky_trans, 0);
            // Flips the sign, so checkPosY is nudged the mirrored way below the centre.
            frameDifference *= -1;
        }
        // Ability cell check

        // adding some offset values so theres no ambiguity when you land exactly on top of a cell, this may happen when hitting a trampoline
        float checkPosY = transformToTrack.position.y + Mathf.Sign(frameDifference) * 0.1f;

        // DOWN
        if (tempFixHit <= 0)
        {
            float centerPoint = 0;
            float leftPoint = centerPoint - platformRange;
            float rightPoint = centerPoint + platformRange;

            // Checks Centre
            int cellIndexDownCentre = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(centerPoint, 1));
            CELL_ID cellTypeCentreCheck = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexDownCentre);
            if (cellTypeCentreCheck == CELL_ID.NONE || cellTypeCentreCheck == CELL_ID.COIN)
            {
                int cellIndexLeftUp = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(leftPoint, 0));
                CELL_ID cellTypeLeft = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexLeftUp);

                int cellIndexLeft = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(leftPoint, 1));
                // An edge platform counts only if it is an ability platform and the cell above it
                // is unoccupied.
                bool checkLeftEmpty = Utilities.IsCellAnAbilityPlatform(cellTypeLeft) && Utilities.IsCellUnoccupied(LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexLeft));

                int cellIndexRightUp = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(rightPoint, 0));
                CELL_ID cellTypeRight = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexRightUp);
                int cellIndexRight = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(rightPoint,1));
                bool checkRightEmpty = Utilities.IsCellAnAbilityPlatform(cellTypeRight) && Utilities.IsCellUnoccupied(LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexRight));

                if (checkLeftEmpty && checkRightEmpty)
                {
                    int cellIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(centerPoint, 0));
                    CELL_ID cellType = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex);

                    // fix needed to prevent a double event call
                    bool sameIndex = cellIndex != previousAbilityPlatformIndex;
                    // On the way down, sticky cells raise no event; sticky is handled by the
                    // upward check.
                    if (cellType != CELL_ID.STICKY)
                        EventsManager.Raise(new AbilityCellOverlapEvent(cellType, sameIndex, cellIndex));
                    previousAbilityPlatformIndex = cellIndex;
                }
                else if (checkLeftEmpty)
                {
                    bool sameIndex = cellIndexLeftUp != previousAbilityPlatformIndex;
                    if (cellTypeLeft != CELL_ID.STICKY)
                        EventsManager.Raise(new AbilityCellOverlapEvent(cellTypeLeft, sameIndex, cellIndexLeftUp));
                    previousAbilityPlatformIndex = cellIndexLeftUp;
                }
                else if (checkRightEmpty)
                {
                    bool sameIndex = cellIndexRightUp != previousAbilityPlatformIndex;
                    if (cellTypeRight != CELL_ID.STICKY)
                        EventsManager.Raise(new AbilityCellOverlapEvent(cellTypeRight, sameIndex, cellIndexRightUp));
                    previousAbilityPlatformIndex = cellIndexRightUp;
                }
                else
                {
                    previousAbilityPlatformIndex = -1;
                }
            }
        }

        // UP
        if (tempFixHit > 0)
        {
            float centerPoint = 0;
            float leftPoint = centerPoint - platformRange;
            float rightPoint = centerPoint + platformRange; ;

            // Upward hits look two rows up, at the ceiling above the player.
            int cellIndexDownCentre = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(centerPoint, 2));
            CELL_ID cellTypeCentreCheck = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexDownCentre);
            if (cellTypeCentreCheck == CELL_ID.STICKY)
            {
                // Sends Event
                EventsManager.Raise(new AbilityCellOverlapEvent(cellTypeCentreCheck, true, cellIndexDownCentre));
            }
            if (cellTypeCentreCheck == CELL_ID.NONE || cellTypeCentreCheck == CELL_ID.COIN)
            {
                int cellIndexLeftUp = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(leftPoint, 0));
                CELL_ID cellTypeLeft = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexLeftUp);

                int cellIndexLeft = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(leftPoint, 1));
                bool checkLeftEmpty = Utilities.IsCellAnAbilityPlatform(cellTypeLeft) && Utilities.IsCellUnoccupied(LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexLeft));

                int cellIndexRightUp = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(rightPoint, 0));
                CELL_ID cellTypeRight = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexRightUp);
                int cellIndexRight = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(rightPoint, 1));
                bool checkRightEmpty = Utilities.IsCellAnAbilityPlatform(cellTypeRight) && Utilities.IsCellUnoccupied(LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexRight));

                print(" BASEPHYSICS UP leftCellIndex = " + cellTypeLeft);
                print(" BASEPHYSICS UP rightCellIndex = " + cellTypeRight);

                if (checkLeftEmpty && checkRightEmpty)
                {
                    int cellIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(checkPosY, new Vector2(centerPoint, 0));
                    CELL_ID cellType = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex);

                    // fix needed to prevent a double event call
                    bool sameIndex = cellIndex != previousAbilityPlatformIndex;
                    EventsManager.Raise(new AbilityCellOverlapEvent(cellType, sameIndex, cellIndex));
                    print("RAISED STICKY FROM UP CENTRE");
                    previousAbilityPlatformIndex = cellIndex;
                }
                else if (checkLeftEmpty)
                {
                    bool sameIndex = cellIndexLeftUp != previousAbilityPlatformIndex;
                    EventsManager.Raise(new AbilityCellOverlapEvent(cellTypeLeft, sameIndex, cellIndexLeftUp));
                    print("RAISED STICKY FROM UP LEFT");
                    previousAbilityPlatformIndex = cellIndexLeftUp;
                }
                else if (checkRightEmpty)
                {
                    bool sameIndex = cellIndexRightUp != previousAbilityPlatformIndex;
                    EventsManager.Raise(new AbilityCellOverlapEvent(cellTypeRight, sameIndex, cellIndexRightUp));
                    print("RAISED STICKY FROM UP RIGHT");
                    previousAbilityPlatformIndex = cellIndexRightUp;
                }
                else
                {
                    previousAbilityPlatformIndex = -1;
                }
            }
        }
    }
    // CHECKS TOP CORNERS AND RETURNS TRUE IF CELL DETECTED IS A DEATH CELL
    public bool CheckForDeathCell(float projectedYPos)
    {
        death_index = 0;
        temp_death_index = 0;
        // A corner counts here only when its own cell is death and the cell above is empty, coin
        // or death.
        if (CheckCorner(projectedYPos, new Vector2(-0.8f, 0), false) > 0 &&
            CheckCorner(projectedYPos, new Vector2(-0.8f , 1), true) > 0)
        {
                death_index = temp_death_index;
        }
        if (CheckCorner(projectedYPos, new Vector2(0.8f, 0), false) > 0 &&
            CheckCorner(projectedYPos, new Vector2(0.8f,  1), true ) > 0)
        {
                death_index = temp_death_index;
        } 

        if(CheckCorner(projectedYPos, new Vector2(-0.8f,  1), false) > 0)
        {
            death_index = temp_death_index;
        }
        if(CheckCorner(projectedYPos, new Vector2(0.8f ,  1), false) > 0)
        {
            death_index = temp_death_index;
        }
        // Index 0 means nothing was found, so a death cell stored at index 0 would never be
        // reported.
        if (death_index > 0) {
            EventsManager.Raise(new AbilityCellOverlapEvent(CELL_ID.DEATH, true, death_index));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns the cell index on a hit, else 0; on a death cell it also stores temp_death_index for
    /// the caller.
    /// </summary>
    private int CheckCorner(float projectedYPos, Vector2 corner, bool second_check)
    {
        int cellCornerIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(projectedYPos, corner);
        CELL_ID cellCornerType = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellCornerIndex);
        if (cellCornerType == CELL_ID.DEATH)
        {
            temp_death_index = cellCornerIndex;
            return cellCornerIndex;
        }
        else if (second_check)
        {
            if(cellCornerType == CELL_ID.NONE || cellCornerType == CELL_ID.COIN)
            {
                    return cellCornerIndex;
            }
        }
        return 0;
    }

    // IS USED TO  ENFORCE WIN CONDITION FOR HOVER AND STICK
    public bool check_for_empty_cell(float projectedYPos)
    {
        // Uses non-short-circuit &, so both corners are always evaluated.
        if(check_top_corner_empty(projectedYPos,new Vector2(-0.5f,2)) & check_top_corner_empty(projectedYPos, new Vector2(0.5f,2)))
        {

            PhysicsAbilityChangeEvent e = new PhysicsAbilityChangeEvent(PHYSICS_ABILITY_CHANGE.DEFAULT);
            EventsManager.Raise(e);
            return true;
        }
        return false;
    }
    private bool check_top_corner_empty(float projectedYPos, Vector2 top_corner)
    {
        int cell_top_index = LevelSchematicManager.Instance.GetArrayIndexForPlayer(projectedYPos, top_corner);
        CELL_ID cell_Type = LevelSchematicManager.Instance.GetCellAtTargetIndex(cell_top_index);
        if (cell_Type != CELL_ID.STICKY && cell_Type != CELL_ID.DEATH)
        {
            return true;
        }
        return false;
    }

    public virtual void MakePlayerJump(ref float yVelocity, float height)
    {

    }
    /// <summary>
    /// Should be called from a higher class when player input is detected.
    /// </summary>
    /// <param name="yVelocity">The variable for the current velocity to be set </param>
    /// <param name="height">The height platform should jump to, if applicable</param>
    /// <returns>Returns true if the player input is valid.</returns>
    public virtual bool OnInputPressed(ref float yVelocity, float height)
    {
        return false;
    }

    /// <summary>
    /// Calculated the time taken to get from a starting postion to a target height with current scalar values in consideration.
    /// </summary>
    /// <param name="height">Target height</param>
    /// <param name="startPos">Current position</param>
    /// <returns>The calculated time to travel from startPos to targetPos</returns>
    public virtual float TimeToReachTarget(float height, float startPos)
    {
        return Mathf.Sqrt(-2 * (height - startPos) / (GetGravityValueToUse() * timeScale));
    }
}
