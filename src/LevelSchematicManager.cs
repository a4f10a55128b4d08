using UnityEngine;

/// <summary>
/// LevelSchematicManager holds the rotationValue and array of index objects, used to track the player.
/// </summary>
public class LevelSchematicManager : SceneSingleton<LevelSchematicManager>
{
    private float rotationValue;
    public static float rotation_of_level;
    private float target_angle;
    private float angle_difference;
    private float timer2;
    private float test_rot;
    private float current_rot;
    private float rot_rate;
    private float rotationToAdd;
    private float temp_x;
    private float temp_y;
    private float timer1;
    private int timer_test;
    private Vector3 trail_rot;
    public static int temp_adder = 0;
    private Vector3 player_pos;
    public GameObject parent_for_testing;
    public GameObject marker;
    private float angle_diff_abs;
    public int[] levelArray;
    private EmptySpace[] debugArray;
    Quaternion rotationQuat;
    /// <summary>
    /// When the player is below the centre, 180 is added before the wrap. For example, a
    /// rotationValue of 270 with the player below the centre gives 90.
    /// </summary>
    public float RotationValue => (rotationValue + (PlayerController.Instance.transform.position.y < 0.0f ? 180.0f : 0.0f)) % 360.0f; // wrap the rotation value into the 0-360 range

    #region Layer Indexing Methods

    public void AssignLevel(int[] newLevel, EmptySpace[] indexArray)
    {
        levelArray = newLevel;
        debugArray = indexArray;
    }

    #endregion

    #region Rotation Manipulation Methods

    private void Start()
    {
        current_rot = rotationValue;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }


    public void reduce_rotation_rate(float mutiplier_to_decrese_by)
    {
        rotationToAdd = rotationToAdd * mutiplier_to_decrese_by;
    }

    /// <summary>
    /// Stores a per-frame step of rate × 0.01. rotationValue jumps by that step at once, while
    /// Update eases current_rot by the step × deltaTime × 100.
    /// </summary>
    public float RotateTransform(float rotationRate)
    {
        //rotationRate is a dynamic value that is pulled from the swipe controller
        rotationToAdd = rotationRate * 0.01f; // adding a multiplier so the numbers in the primary levels are more sensible

        rotationValue += rotationToAdd;

        rotationValue = Modulas(rotationValue, 360.0f);

        rotation_of_level = rotationValue;
        return rotationToAdd;

    }

    public void snap_rotation_angle()
    {
        current_rot = rotationValue;
        rotationToAdd = 0;
    }

    public void adjust_rotation_value(float new_angle)
    {
        rotationValue = new_angle;
        current_rot = rotationValue;
    }

    public void reset_to_zero()
    {
        current_rot = 0;
        rotationValue = 0;
        rotationToAdd = 0;
    }

    #endregion

    private void Update()
    {
        // Frame-rate independent: at 60 fps, deltaTime × 100 is about 1.67, so each frame adds
        // roughly 1.67 steps.
        current_rot += rotationToAdd * (Time.deltaTime * 100.0f);

        current_rot = Modulas(current_rot, 360.0f);

        transform.rotation = Quaternion.Euler(0, 0, current_rot);
    }

    public float GetProjectedRotateValueWithNewRotation(float rotationRate)
    {
        // The projection adds one fixed step at the given rate.
        return Modulas(RotationValue + rotationRate * Time.fixedDeltaTime, 360.0f);
    }

    public void RotateTransformWithoutDeltaTime(float rotationRate)
    {
        rotationValue += rotationRate;

        rotationValue = Modulas(rotationValue, 360.0f);
    }

    /// <summary>
    /// Pushes rotationValue toward the nearer edge of the cell's segment. Which edge is chosen
    /// depends on the player's direction, and the push is doubled and signed against currentSpeed.
    /// </summary>
    public void RotateToNearestThreshold(int cellIndex, float currentSpeed)
    {
        //Get start segment and angle
        Utilities.ConvertIndexToLayer(cellIndex, out int indexInLayer);

        float startSegmentAngle = (indexInLayer * Utilities.GetRotationOfSegmentInLayer(Utilities.ConvertIndexToLayer(cellIndex, out indexInLayer)));

        //Initialize and set as temp variables
        float endSegmentAngle = startSegmentAngle + Utilities.GetRotationOfSegmentInLayer(Utilities.ConvertIndexToLayer(cellIndex, out indexInLayer));
        float distanceOffset = currentSpeed * Time.fixedDeltaTime;
        float deltaDifference = 0;

        //If the player is moving counterclockwise
        if (PlayerController.Instance.currentDirection > 0)
        {
            //Cycle through each angle (next or previous), and determine the minimum distance to that angle
            //The farthest distance can be defined as the inverse of the minimum angle going counterclockwise, given its inverse is the nearest distance going clockwise
            //The adjacent angle could either be the next angle, or ALL angles past the neighboring angle to the 360 angle, given it's the adjacent of the adjacent of the adjacent, etc.
            //Because of this, the change in distance is constant going counterclockwise (always 0), but is dependent on inverseRotation going clockwise for determining the shortest angle
            deltaDifference = Mathf.Min(Mathf.Abs(startSegmentAngle - RotationValue), Mathf.Abs((360.0f - (startSegmentAngle - RotationValue)) % 360));
        }
        else
        {
            //The converse is true going clockwise, whereas since the intermediate angle is the inverse, it's the inverse of the lesser angle
            //Notice, the smaller angle is the ABS of the inverse, which is the absolute value of the original angle being subtracted
            deltaDifference = Mathf.Min(Mathf.Abs(RotationValue - endSegmentAngle), Mathf.Abs((360.0f - (RotationValue - endSegmentAngle)) % 360));

        }
        //We need to instead dynamically control the speed, an elegant solution being the use the player's current speed to compensate for catching the snap to angle

        //Only snap to the nearest angle if the distance difference is not equal to the distance offset from the last frame
        if (deltaDifference != distanceOffset)
        {

            //Depending on the direction (neg or pos rotation speed), we should either move the additive negative or positive respectively
            deltaDifference *= Mathf.Sign(-currentSpeed);

            LevelSchematicManager.Instance.RotateTransformWithoutDeltaTime(deltaDifference * 2);
        }
    }

    //Get cell at target index given target
    public CELL_ID GetCellAtTargetIndex(int targetIndex, bool log = false)
    {
        // Indexes above 1024, below 64, or beyond the array count as empty. An index equal to
        // levelArray.Length is beyond the array too.
        if (targetIndex > 1024)
        {
            return CELL_ID.NONE;
        }
        if (targetIndex < 64 || targetIndex >= levelArray.Length)
        {
            return CELL_ID.NONE;
        }

        if (log)
        {
            ActivateEmptySpace(targetIndex, Color.blue);
        }
        return (CELL_ID)levelArray[targetIndex];
    }

    /// <summary>
    /// Returns how many segments the projected leading edge crosses this physics step. Both
    /// positions use the same layer's segment width.
    /// </summary>
    public int GetTargetSegmentWithSpeed(float xSpeed, int yCellOffset, float playerHeight, float yOrigin, int direction)
    {
        //Create moving cell indicator that can be latched on to
        float xOffset = DetermineXAngleOffset(playerHeight);
        float yOffset = 0;
        //Raise height to correct layer (edges are counter intuitive)
        if (playerHeight < 0)
        {
            // Below the centre the height is shifted up a layer. The y offset uses the absolute
            // value of yOrigin.
            playerHeight += 0.75f;
            yOffset = 0.48f * Mathf.Abs(yOrigin);
        }
        else
        {
            yOffset = 0.48f * yOrigin;
        }
        //Get the src and target segment for the start and end effective angles
        //Additionally, adjust playerHeight and raise it a layer if it is the cell above
        playerHeight += 0.75f * yCellOffset;
        playerHeight += yOffset;
        //This is originally calculated for rotationAngle
        float startPosition = LevelSchematicManager.Instance.RotationValue;
        float endPosition = startPosition + xOffset * direction;
        //Calculate expected target diff given speed
        float leverArmDistance = xSpeed * Time.fixedDeltaTime;
        float projectedPosition = startPosition + leverArmDistance;
        float projectedEndPosition = projectedPosition + xOffset * direction;
        //Find the rotation of segment in the target layer
        int index = Utilities.ConvertHeightToLayer(playerHeight);
        float rotationOfSegmentInLayer = Utilities.GetRotationOfSegmentInLayer(index);
        //Divide projected angle by rotation of segment to get indexes of the segment the player is in, and subsequently the segment its going to be in
        int targetLayer = Mathf.FloorToInt(endPosition / rotationOfSegmentInLayer);
        int targetSegment = Mathf.FloorToInt(projectedEndPosition / rotationOfSegmentInLayer);
        // Returns 0 when the edge stays in the same segment, and ±1 or more when the speed carries
        // it across a boundary.
        return targetSegment - targetLayer;
    }

    // Gets the segment the player is in, but with respect to layer0
    public int GetCurrentSegmentInLowRes(bool returnTopEdge = false)
    {
        //Just get the relevant angle the player is in, just ignore which layer it's in and give the respective cell
        float currentRotation = RotationValue;
        //We want to find the cells in the target layer, but can use the layer0 values since it's proportional to the layer0 angle
        int cellIndex = 0;

        if (returnTopEdge)
        {
            // The layer-0 segment width is used whatever the player's layer. The top edge rounds
            // up, so an exact boundary returns the same index either way.
            cellIndex = Mathf.CeilToInt(currentRotation / Utilities.GetRotationOfSegmentInLayer(0));
        }
        else
        {
            cellIndex = Mathf.FloorToInt(currentRotation / Utilities.GetRotationOfSegmentInLayer(0));
        }

        return cellIndex;
    }

    //Get index of cell the player is in based on position and current rotationValue
    public int GetArrayIndexForPlayer(float player_position, Vector2 origin, bool log = false)
    {
        //Get effective rotationValue
        float rotationAngle = rotationValue;
        float yOffset = 0;

        // Negative heights mean the player is on the far side, so the angle is flipped 180 degrees
        // to match.
        if (player_position < 0)
        {
            player_position += 0.75f;
            yOffset = 0.48f * origin.y;
            rotationAngle += 180.0f;
        }
        else
        {
            yOffset = 0.48f * origin.y;
        }

        float xOffset = DetermineXAngleOffset(player_position);

        int index = Utilities.ConvertHeightToLayer(player_position + yOffset);

        // Layers 27 and above have no cells, so -1 tells the caller the player is outside the
        // level.
        if (index >= 27)
        {
            return -1;
        }

        int levelArrayIndex = 0;

        //Get rotation of segment in that layer
        float rotationOfSegmentInLayer = Utilities.GetRotationOfSegmentInLayer(index);

        int numSegmentsInLayer = Utilities.GetNumberOfSegmentsInLayer(index);

        //Get number of cells taken up (cell counting) until that layer
        levelArrayIndex = Utilities.GetTotalCellsTakenUpToLayer(index);

        //Divide projected angle by rotation of segment to get countable index of cell the player is in at that layer
        //Notice that we restrict playerIndex to the number of segments in that layer to ensure a smooth transition between highest and lowest level
        //Additionally, because indexes start from 0, we need to loop back rather than going up.
        //For example, if we're on the last index (47 in the example) and wrap around, we go to index 0
        //However, if we allow the number to keep going above numSegmentsInLayer, we get the 48th cell, which doesn't exist yet.
        //We need to modulo it to ensure this number is looped into a modulating space from 0, 47.
        int playerIndex = Mathf.FloorToInt((rotationAngle + origin.x * xOffset) / rotationOfSegmentInLayer);
        // Wraps the index into the layer. For example, -1 becomes 47 in a 48-segment layer.
        playerIndex = Modulas(playerIndex, numSegmentsInLayer);
        //Finally, increment levelArrayIndex by playerIndex of cell in that layer.
        levelArrayIndex += playerIndex;

        return levelArrayIndex;
    }

    public float ConvertIndexToRotation(int index, float playerHeight)
    {
        int layer = Utilities.ConvertHeightToLayer(playerHeight);

        // The index is made relative to the start of the layer. Layer start plus 3 gives 3 ×
        // spacing, wrapped to 360.
        int indexType = index - Utilities.GetTotalCellsTakenUpToLayer(layer);


        float spacing = Utilities.GetRotationOfSegmentInLayer(layer);

        return spacing * indexType % 360.0f;
    }

    #region Modulas Methods

    //Ints and Floats have similar methods, but are TECHNICALLY different (no pun intended)
    public static int Modulas(int input, int divisor)
    {
        // Adding the divisor keeps results non-negative, whereas C#'s % alone does not. For
        // example, Modulas(-30, 360) gives 330, while -30 % 360 gives -30.
        return ((input % divisor) + divisor) % divisor;
    }

    public static float Modulas(float input, float divisor)
    {
        return ((input % divisor) + divisor) % divisor;
    }

    #endregion


    private void OnDrawGizmos()
    {
        if (PlayerController.Instance != null)
        {
            //Draw the offset angles between each layer
            int layerInt = Utilities.ConvertHeightToLayer(PlayerController.Instance.transform.position.y);
            float xOffset = DetermineXAngleOffset(PlayerController.Instance.transform.position.y);

            Vector3 renderPos1 = Quaternion.Euler(0, 0, xOffset) * (new Vector3(0, ((layerInt + Mathf.Sign(layerInt) * 1)) * 0.75f, 0));
            Vector3 renderPos2 = Quaternion.Euler(0, 0, -xOffset) * (new Vector3(0, ((layerInt + Mathf.Sign(layerInt) * 1)) * 0.75f, 0));

            Gizmos.DrawSphere(renderPos1, 0.1f);
            Gizmos.DrawSphere(renderPos2, 0.1f);
        }
    }

    #region Debugging Methods

    public void ActivateEmptySpace(int index, Color color)
    {
        // The debug cells may be null. Index 64 and up are valid only if EmptySpace instances were
        // assigned, and the generator leaves every slot null.
        if (index < debugArray.Length && debugArray[index] != null)
        {
            debugArray[index].OnShowCell(color);
        }
    }

    #endregion

    /// <summary>
    /// Returns half the angle, in degrees, that a 0.48-wide span covers at one layer beyond the
    /// player's layer. At layer 1, with a radius of 1.5, the arc is about 9.42 and the result is
    /// about 9.17 degrees.
    /// </summary>
    public float DetermineXAngleOffset(float playerHeight)
    {
        int layerToCalc = Utilities.ConvertHeightToLayer(playerHeight);
        //Trig requires we find the hypotenuse, which in the general case is the adjacent side since layer0 is perfectly aligned to center
        //But in this case, we need to determine the offsetted angle, which can be calculated using the hypotenuse
        //Because of this, we need to calculate the angle of the arc to determine how far away the hypotenuse is, which should help find the offset in thetas relative to lo-fi vs. hi-fi
        layerToCalc += (int)Mathf.Sign(layerToCalc);
        float arcSize = layerToCalc * 0.75f * 2 * Mathf.PI;
        float arcAngleUnit = 0.48f / arcSize;
        float offset = Mathf.Abs(360.0f * arcAngleUnit / 2);

        //divide 360 deg in rad into the arc, which should gve us a number proportional to the distance around the circle if the arc was completed
        //Divide by two to get it to proper radius length (since it's proportional to the radius when equal to 360, we need to make it so that it's translation to arc is proper)

        //We can confirm it's proportional to layer one given it's number is the same there.

        return offset;
    }

    public void ResetCurrentLevel()
    {
        //reset all positions to 0 to start again
        rotationValue = 0.0f;
        rotationQuat = Quaternion.Euler(0, 0, rotationValue);
        transform.rotation = rotationQuat;
        // The visible rotation starts at 180 while rotationValue is 0, matching the half-turn
        // applied during generation.
        current_rot = 180;
        // Restarts the idle spin with the same ×0.01 scaling as RotateTransform.
        rotationToAdd = SceneSingleton<GameStats>.Instance.idleRotateSpeed * 0.01f;



    }

    public Vector3 get_trail_y()
    {
        // Advances the phase by 0.1 per call, so a full sine loop takes about 63 calls.
        timer1 = timer1 + 0.1f;
        temp_x = 6.0f * Mathf.Sin(timer1);
        temp_y = 2.0f * Mathf.Cos(timer1);
        Vector3 target_pos = new Vector3(temp_x, PlayerController.Instance.GetPlayerGraphicPos().y, 0.0f);
        return target_pos;
    }

    public Vector3 GetPlayerPosition(float y_offset)
    {

        player_pos = new Vector3(0, PlayerController.Instance.GetPlayerGraphicPos().y + y_offset, 0);
        Vector3 new_player_pos = RotatePointAroundPivot(player_pos, Vector3.zero);
        // Mirrors x, so the point follows the level's visual turn rather than the raw Euler
        // direction.
        new_player_pos.x = -new_player_pos.x;
        return new_player_pos;
    }


    public Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot)
    {
        trail_rot = new Vector3(0, 0, rotationValue);
        return Quaternion.Euler(trail_rot) * (point - pivot) + pivot;
    }

    #region Debugging/Testing Methods

    public void add_marker(int colour)
    {
        GameObject tempObj = GameObject.Instantiate(marker, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, -rotationValue));

        tempObj.transform.SetParent(parent_for_testing.transform, false);
        if (colour == 1)
        {
            tempObj.GetComponent<SpriteRenderer>().color = Colours.white;
        }

        if (colour == 2)
        {
            tempObj.GetComponent<SpriteRenderer>().color = Colours.coin_colour;
        }

        if (colour == 3)
        {
            tempObj.GetComponent<SpriteRenderer>().color = Colours.UI_create;
        }

    }


    #endregion
}
