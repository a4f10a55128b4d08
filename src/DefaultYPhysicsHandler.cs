/*
 * Drives default vertical motion: each update adds scaled gravity, converts the current and
 * next-frame heights into 0.75-unit layer numbers, and walks each layer crossed this frame looking
 * for a solid cell at the leading edge, trailing edge or centre. A hit snaps the player on through
 * the base OnCellLanded and reopens jumping when not rising. edge_platform_check then raises
 * ability events when the player only overhangs a special platform. Jumps enter through
 * OnInputPressed, which forwards to MakePlayerJump.
 */
using UnityEngine;

/// <summary>
/// This class controls the y physics of our jumping endless runner game, feel free to adjust these values and experiment until you like it
/// </summary>
public class DefaultYPhysicsHandler : BaseYPhysicsHandler
{
    /// <summary>
    /// Seconds spent not rising since the last landing; once it passes GameStats'
    /// inputDisabledAfterPlatformFallDelay, jumping is refused until the next landing.
    /// </summary>
    private float inputTimer;

    // teleport variable
    public static bool teleport_fix = false;

    /// <summary>
    /// Results of the latest collision loop, kept as fields so edge_platform_check can read them
    /// without parameters.
    /// </summary>
    private int currentLayer;
    private int targetLayerWithCurrentSpeed;
    private int frameDifference;
    private int absoluteFrameDifference;
    private int cellIndex;
    private int cellIndex_left;
    private int cellIndex_centre;
    private int cellIndex_right;
    private int playerIndex;
    private int playerIndex_new_check;
    private CELL_ID cellID;
    private CELL_ID cellID_Front;
    private CELL_ID cellID_Rear;
    private CELL_ID cellID_Middle;
    private CELL_ID cellID_right;
    private CELL_ID cellID_left;
    private CELL_ID cellID_centre;

    /// <summary>
    /// Signed layer step, mirrored below y = 0; it is exactly ±1 only on the first step, the only
    /// case edge_platform_check acts on.
    /// </summary>
    private int y_direction;
    private CELL_ID playerBlock;

    /// <summary>
    /// Vertical velocity after the last update, shared statically; CelebrationPhysicsY writes 0
    /// here.
    /// </summary>
    public static float y_scale_for_effects = 0;

    private float direction_incl_y_pos;

    int frame_diff_fix = 0;

    public override void UpdateYPhysics(ref float yVelocity, float direction)
    {
        base.UpdateYPhysics(ref yVelocity, direction);

        // Cleared each update; edge_platform_check raises its falling event only while this is
        // false.
        teleport_fix = false;
        int positionAdd = 0;
        // apply gravity
        yVelocity += GetGravityValueToUse() * timeScale * Time.deltaTime;
        // apply border padding
        float borderPadding;
        // Rising probes the cell's top (positionAdd 1, offset 0.48) with a GameStats width;
        // falling or still probes the bottom with width 1.
        if (yVelocity > 0)
        {
            positionAdd = 1;
            borderPadding = SceneSingleton<GameStats>.Instance.collisionBoundaryJumping;
        }
        else
        {
            positionAdd = 0;
            borderPadding = 1;
        }

        float cellPosOffset = positionAdd * 0.48f;
        // calculate potential mixedLayerIndices to check for collisions
        targetLayerWithCurrentSpeed =
            Mathf.Abs(Mathf.FloorToInt((cellPosOffset + transformToTrack.position.y + yVelocity * Time.deltaTime) / 0.75f));
        // Layers are numbered by magnitude, so below zero they count upward going down. Example: y
        // = 1.6 falling at -30 with deltaTime 0.02 gives current floor(2.13) = 2 and target
        // floor(1.0 / 0.75) = 1, so frameDifference is -1 and one layer is checked.
        currentLayer = Mathf.Abs(Mathf.FloorToInt((transformToTrack.position.y + cellPosOffset) / 0.75f));

        // Collision check
        frameDifference = targetLayerWithCurrentSpeed - currentLayer;
        absoluteFrameDifference = Mathf.Abs(frameDifference);


        // Death cells at the projected corners are reported before, and regardless of, any landing
        // below.
        CheckForDeathCell(transformToTrack.position.y + yVelocity * Time.deltaTime);

        // double check
        for (int index = 0; index < Mathf.Abs(absoluteFrameDifference); index++)
        {
            // Each pass probes index + 1 layers toward the target, so nothing is tested when no
            // layer boundary is crossed; below y = 0 direction and step sign are mirrored.
            if (transformToTrack.position.y > 0)
            {
                direction_incl_y_pos = direction;
                y_direction = (index + 1) * (int)Mathf.Sign(frameDifference);
            }
            else
            {
                direction_incl_y_pos = -direction;
                y_direction = -((index + 1) * (int)Mathf.Sign(frameDifference));
            }

            float XPosition = borderPadding * direction_incl_y_pos;
            playerIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, new Vector2(XPosition, positionAdd), true);
            cellIndex = Utilities.GetCellOffsetFromIndex(playerIndex, 0, ((index + 1) * (int)Mathf.Sign(frameDifference)));

            // Left and right here mean trailing and leading edge, not screen sides.
            cellID_Front = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex, true);

            // assume platform is the right and so check the right
            cellID = cellID_Front;
            cellID_right = cellID;
            cellIndex_right = cellIndex;
            
            // check left
            playerIndex_new_check = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, new Vector2(-XPosition, positionAdd));
            cellIndex_left = Utilities.GetCellOffsetFromIndex(playerIndex_new_check, 0, ((index + 1) * (int)Mathf.Sign(frameDifference)));
            cellID_left = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex_left, true);
            
            // check centre
            playerIndex_new_check = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, new Vector2(0, positionAdd));
            cellIndex_centre = Utilities.GetCellOffsetFromIndex(playerIndex_new_check, 0, ((index + 1) * (int)Mathf.Sign(frameDifference)));
            cellID_centre = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex_centre, true);
            
            // Falls back to the trailing edge, then the centre, so cellID ends as the first solid
            // cell in that order.
            if (cellID_Front == CELL_ID.NONE || cellID_Front == CELL_ID.COIN)
            {
                // check the rear
                XPosition = -XPosition;
                playerIndex = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, new Vector2(XPosition, positionAdd));
                cellIndex = Utilities.GetCellOffsetFromIndex(playerIndex, 0, ((index + 1) * (int)Mathf.Sign(frameDifference)));

                cellID_Rear = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex, true);
                cellID = cellID_Rear;
            }
            if (cellID_Front == CELL_ID.NONE || cellID_Front == CELL_ID.COIN)
            {
                if (cellID_Rear == CELL_ID.NONE || cellID_Rear == CELL_ID.COIN)
                {
                    playerIndex_new_check = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, new Vector2(0, positionAdd));
                    cellIndex = Utilities.GetCellOffsetFromIndex(playerIndex_new_check, 0, ((index + 1) * (int)Mathf.Sign(frameDifference)));
                    cellID_Middle = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndex, true);

                    cellID = cellID_Middle; 
                }
            }
        
            if (cellID != CELL_ID.NONE && cellID != CELL_ID.COIN)
            {
                // Reads the layer one short of the hit at the edge column last probed, to tell
                // whether the player already overlaps a solid cell.
                int playerIndexMoved = Utilities.GetCellOffsetFromIndex(playerIndex, 0, index * (int)Mathf.Sign(frameDifference));
                playerBlock = LevelSchematicManager.Instance.GetCellAtTargetIndex(playerIndexMoved);
                // we are on the platform already we dont need to land on them
                if (playerBlock != CELL_ID.NONE && playerBlock != CELL_ID.COIN)
                {
                    // Already overlapping: land only if the other edge is also solid at the target
                    // layer; otherwise the loop still stops without landing.
                    XPosition = -XPosition;
                    int cellIndexTwo = LevelSchematicManager.Instance.GetArrayIndexForPlayer(transformToTrack.position.y, new Vector2(XPosition, positionAdd));
                    int cellIndexTwoMoved = Utilities.GetCellOffsetFromIndex(cellIndexTwo, 0, ((index + 1) * (int)Mathf.Sign(frameDifference)));
                    playerBlock = LevelSchematicManager.Instance.GetCellAtTargetIndex(cellIndexTwoMoved);

                    if (playerBlock != CELL_ID.NONE && playerBlock != CELL_ID.COIN)
                    {
                        if (yVelocity <= 0)
                        {
                            inputAllowed = true;
                            inputTimer = 0;
                        }
                        OnCellLanded(ref yVelocity, targetLayerWithCurrentSpeed, frameDifference, currentLayer, index, false);
                        
                    }
                
                }
                else
                {
                    if (yVelocity <= 0)
                    {
                        inputAllowed = true;
                        inputTimer = 0;
                    }
                    OnCellLanded(ref yVelocity, targetLayerWithCurrentSpeed, frameDifference, currentLayer, index, false);
                }
                // Runs after every solid hit, landed or not.
                edge_platform_check();
                break;
            }
        }

        // Rising closes the jump window; otherwise it stays open until inputTimer passes the
        // GameStats delay.
        if (yVelocity > 0)
            inputAllowed = false;
        else
        {
            inputTimer += Time.deltaTime;
            if (inputTimer > SceneSingleton<GameStats>.Instance.inputDisabledAfterPlatformFallDelay)
                inputAllowed = false;
        }
        y_scale_for_effects = yVelocity;
    }

    // returns true if solution can be found
    private bool edge_platform_check()
    {
        // Only special cells (not empty, coin or normal) count, and only when the player was not
        // already overlapping a solid cell.
        if (cellID != CELL_ID.NONE && cellID != CELL_ID.COIN && cellID != CELL_ID.NORMAL)
        {
            // we are on the platform already we dont need to land on them
            if (playerBlock == CELL_ID.NONE || playerBlock == CELL_ID.COIN)
            {

                // Centre empty plus one empty edge means the player overhangs the platform; the
                // event index then moves to the edge whose cell is not NONE.
                if ((cellID_centre == CELL_ID.NONE && cellID_left == CELL_ID.NONE) ||
                    (cellID_centre == CELL_ID.NONE && cellID_right == CELL_ID.NONE) )
                {

                    if (cellID_left != CELL_ID.NONE)
                        cellIndex = cellIndex_left;
                    if(cellID_right != CELL_ID.NONE)
                        cellIndex = cellIndex_right;
                    // falling
                    if (y_direction == -1 && cellID != CELL_ID.STICKY && !teleport_fix)
                    {
                        // Sticky cells are left to the rising branch below.
                        EventsManager.Raise(new AbilityCellOverlapEvent(cellID, true, cellIndex));
                        return true;
                    }
                    // rising
                    else if ( (y_direction == 1 ) & ((cellID_left == CELL_ID.STICKY)||(cellID_centre == CELL_ID.STICKY)||(cellID_right == CELL_ID.STICKY)))
                    {
                        // Rising into the first layer with sticky at either edge or the centre
                        // reports sticky.
                        EventsManager.Raise(new AbilityCellOverlapEvent(CELL_ID.STICKY, true, cellIndex)); 

                        return true;
                    }
                    return false;
                }

            }
        }
        return false;
    }

    public override bool OnInputPressed(ref float yVelocity, float height)
    {
        // Needs the window open and the player not rising, so no mid-air jumps.
        if (inputAllowed && yVelocity <= 0)
        {
           
            EventsManager.Raise(new Player_Taps_For_Event());
            MakePlayerJump(ref yVelocity, height);
            // Advances playback but never past the last recorded tap, Length - 1.
            if (PlayerController.solution_index < Solution_Manager.live_taps_recorded_.Length -1)
            {
                PlayerController.solution_index++;
            }
            return true;
        }

        return false;
    }

    //  Function used in play back AI
    public override void MakePlayerJump(ref float yVelocity, float height)
    {
        // sqrt(-2·g·h) with g = gravity × timeScale peaks at height h; with -14.8 and timeScale
        // 10, h = 1.5 gives sqrt(444) ≈ 21.07.
        yVelocity = Mathf.Sqrt(-2 * (GetGravityValueToUse() * timeScale) * height);
        PlayerController.special_platform_type = CELL_ID.NONE;
        SaveDataManager.STATS_num_jumps_in_current_level += 1;
    }
}
