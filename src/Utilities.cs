using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does some random stuff (foolish me)
/// </summary>
public static class Utilities
{
    /// <summary>
    /// One shared instance that coroutines can yield repeatedly, so waiting for a fixed update
    /// allocates nothing each time.
    /// </summary>
    public static WaitForFixedUpdate waitForFixedUpdate = new WaitForFixedUpdate();

    /// <summary>
    /// Layers at or beyond starting_layer_of_extra_resolution use wrap_around_target segments, and
    /// inner layers use starting_wrap_around_target. Abs makes negative layers mirror positive
    /// ones.
    /// </summary>
    public static int GetNumberOfSegmentsInLayer(int layerNumber)
    {
        if(Mathf.Abs(layerNumber) >= GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            return GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
        }
        else
        {
            return GlobalSettings.SEGMENTS_IN_LOWER_LAYER;
        }
    }

    /// <summary>
    /// Indexes inside the inner block of starting_layer_of_extra_resolution *
    /// starting_wrap_around_target cells report the inner segment count.
    /// </summary>
    public static int GetNumberOfSegmentsFromIndex(int index)
    {
        if (index < GlobalSettings.LAYER_RESOLUTION_CUTOFF * GlobalSettings.SEGMENTS_IN_LOWER_LAYER)
        {
            return GlobalSettings.SEGMENTS_IN_LOWER_LAYER;
        }
        else
        {
            return GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
        }
    }

    /// <summary>
    /// Inner segments span twice the angle of outer ones. Abs treats negative layers like positive
    /// ones.
    /// </summary>
    public static float GetRotationOfSegmentInLayer(int layerNumber)
    {
        if (Mathf.Abs(layerNumber) >= GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            return GlobalSettings.rotation_per_segment;
        }
        else
        {
            return GlobalSettings.rotation_per_segment * 2;
        }
    }


    /// <summary>
    /// Returns the rotation per segment of the layer holding this index
    /// </summary>
    public static float GetRotationPerSegmentWithIndex(int index)
    {
        if(index >= GlobalSettings.SEGMENTS_IN_LOWER_LAYER * GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            return GlobalSettings.rotation_per_segment;
        }
        else
        {
            return GlobalSettings.rotation_per_segment * 2;
        }
    }

    /// <summary>
    /// Splits a layer count into inner and outer rows. With a threshold of 5, yCell 8 gives 5 low
    /// and 3 high, and yCell 4 gives 4 low and 0 high.
    /// </summary>
    public static void GetLowResolutionAndHighResolutionRows(int yCell, out int lowResolutionRowCount, out int highResolutionRowCount)
    {
        if(yCell > GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            lowResolutionRowCount = GlobalSettings.LAYER_RESOLUTION_CUTOFF;
            highResolutionRowCount = yCell - GlobalSettings.LAYER_RESOLUTION_CUTOFF;
        }
        else
        {
            highResolutionRowCount = 0;
            lowResolutionRowCount = yCell - highResolutionRowCount;
        }
    }

    /// <summary>
    /// FloorToInt rounds toward negative infinity, so a height just below zero gives layer -1
    /// rather than 0.
    /// </summary>
    public static int ConvertHeightToLayer(float playerHeight)
    {
        return Mathf.FloorToInt(playerHeight / GlobalSettings.LAYER_THICKNESS);
    }

    /// <summary>
    /// Counts the cells in every layer below yCell, which is also the index of that layer's first
    /// cell. With threshold 5, 16 inner and 32 outer segments, layer 7 gives 5*16 + 2*32 = 144.
    /// </summary>
    public static int GetTotalCellsTakenUpToLayer(int yCell)
    {
        //do abs for making sure negative layers dont flip the world script
        yCell = Mathf.Abs(yCell);

        int lowResolutionRowCount = 0;
        int highResolutionRowCount = 0;

        GetLowResolutionAndHighResolutionRows(yCell, out lowResolutionRowCount, out highResolutionRowCount);

        return lowResolutionRowCount * GlobalSettings.SEGMENTS_IN_LOWER_LAYER + highResolutionRowCount * GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
    }

    /// <summary>
    /// Unlike GetTotalCellsTakenUpToLayer this takes no absolute value, so a negative layer gives a
    /// negative start.
    /// </summary>
    public static int GetStartingCellOfLayer(int yCell)
    {
        int lowResolutionRowCount = 0;
        int highResolutionRowCount = 0;

        GetLowResolutionAndHighResolutionRows(yCell, out lowResolutionRowCount, out highResolutionRowCount);

        return lowResolutionRowCount * GlobalSettings.SEGMENTS_IN_LOWER_LAYER + highResolutionRowCount * GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
    }

    /// <summary>
    /// Returns the index xOffset segments round and yOffset layers out from index, wrapping round
    /// the ring. -1 passes through as "no cell", and a target at layer 27 or beyond also returns
    /// -1.
    /// </summary>
    public static int GetCellOffsetFromIndex(int index, int xOffset, int yOffset)
    {
        if (index == -1)
            return -1;

        int returnIndex = 0;

        int yCell = ConvertIndexToLayer(index);

        int newYCell = yCell + yOffset;
        if (newYCell >= 27)
            return -1;


        returnIndex = GetTotalCellsTakenUpToLayer(newYCell);

        int offsetFromLayerWithXOffsetApplied = 0;

        // Inner to outer: each coarse segment covers several fine ones, so the segment is scaled
        // up. The current rotation then picks which half to land in. With rotation_per_segment
        // 11.25, a rotation of 30 gives 7.5/11.25 = 0.67, which adds 0, and a rotation of 40 gives
        // 17.5/11.25 = 1.55, which adds 1.
        if (newYCell >= GlobalSettings.LAYER_RESOLUTION_CUTOFF && yCell < GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            offsetFromLayerWithXOffsetApplied = index % GlobalSettings.SEGMENTS_IN_LOWER_LAYER;
            offsetFromLayerWithXOffsetApplied *= GlobalSettings.high_res_multiplier;

            float val = SceneSingleton<LevelSchematicManager>.Instance.RotationValue % (GlobalSettings.rotation_per_segment * 2);
            val /= GlobalSettings.rotation_per_segment;

            offsetFromLayerWithXOffsetApplied += xOffset;
            offsetFromLayerWithXOffsetApplied += (int)val;

            // Modulas keeps the result inside the ring even when xOffset or the rotation term is
            // negative.
            offsetFromLayerWithXOffsetApplied = Modulas(offsetFromLayerWithXOffsetApplied, GlobalSettings.SEGMENTS_IN_HIGHER_LAYER);
        }
        else if (yCell >= GlobalSettings.LAYER_RESOLUTION_CUTOFF && newYCell < GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            offsetFromLayerWithXOffsetApplied = index % GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
            offsetFromLayerWithXOffsetApplied = Mathf.FloorToInt(offsetFromLayerWithXOffsetApplied / GlobalSettings.high_res_multiplier);

            offsetFromLayerWithXOffsetApplied += xOffset;


            offsetFromLayerWithXOffsetApplied = Modulas(offsetFromLayerWithXOffsetApplied, GlobalSettings.SEGMENTS_IN_LOWER_LAYER);
        }
        else if(index >= (GlobalSettings.LAYER_RESOLUTION_CUTOFF * GlobalSettings.SEGMENTS_IN_LOWER_LAYER))
        {
            offsetFromLayerWithXOffsetApplied = index - (GlobalSettings.LAYER_RESOLUTION_CUTOFF * GlobalSettings.SEGMENTS_IN_LOWER_LAYER);

            offsetFromLayerWithXOffsetApplied %= GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
            offsetFromLayerWithXOffsetApplied += xOffset;
            
            offsetFromLayerWithXOffsetApplied = Modulas(offsetFromLayerWithXOffsetApplied, GlobalSettings.SEGMENTS_IN_HIGHER_LAYER);
        }
        else
        {
            offsetFromLayerWithXOffsetApplied = index % GlobalSettings.SEGMENTS_IN_LOWER_LAYER;

            offsetFromLayerWithXOffsetApplied += xOffset;

            offsetFromLayerWithXOffsetApplied = Modulas(offsetFromLayerWithXOffsetApplied, GlobalSettings.SEGMENTS_IN_LOWER_LAYER);
        }

        returnIndex += offsetFromLayerWithXOffsetApplied;

        return returnIndex;
    }

    /// <summary>
    /// Modulo that never returns a negative result
    /// </summary>
    public static int Modulas(int input, int divisor)
    {
        // C#'s % keeps the sign of the dividend, so -1 % 16 is -1, while Modulas(-1, 16) is 15. A
        // divisor of 0 throws.
        return ((input % divisor) + divisor) % divisor;
    }

    public static float Modulas(float input, float divisor)
    {
        // The float version gives Modulas(-30f, 360f) = 330. A divisor of 0 gives NaN rather than
        // throwing.
        return ((input % divisor) + divisor) % divisor;
    }

    /// <summary>
    /// returns if a cell is powerup or not
    /// including death cell because there was an issue - it is scocharectic, meaning the cell is just deleted by the world script after use
    /// </summary>
    /// <param name="id">The ID of the cell to be checked</param>
    /// <returns></returns>
    public static bool IsCellAnAbilityPlatform(CELL_ID id)
    {
        // Any ID other than NONE, NORMAL or COIN counts, so DEATH, TEMPORARY, STICKY and MAX
        // return true.
        return id != CELL_ID.NONE && 
               id != CELL_ID.NORMAL & 
               id != CELL_ID.COIN;
    }

    /// <summary>
    /// returns if a cell is powerup or not
    /// not including death cell because there was an issue - it is scocharectic, meaning the cell is just deleted by the world script after use
    /// </summary>
    /// <param name="id">The ID of the cell to be checked</param>
    /// <returns></returns>
    public static bool IsCellAnAbilityPlatformExcludingDeath(CELL_ID id)
    {
        // Same as above but with DEATH also excluded.
        return id != CELL_ID.NONE &&
               id != CELL_ID.NORMAL &
               id != CELL_ID.COIN &
               id != CELL_ID.DEATH;
    }

    /// <summary>
    /// Returns if a cell is unocupied
    /// </summary>
    /// <param name="id">The ID of the cell to be checked</param>
    /// <returns></returns>
    public static bool IsCellUnoccupied(CELL_ID id)
    {
        // COIN counts as unoccupied alongside NONE.
        return id == CELL_ID.NONE || id == CELL_ID.COIN;
    }

    /// <summary>
    /// Gets the layer value from the index number
    /// The segment is also output
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int ConvertIndexToLayer(int index, out int segment)
    {
        // Inverse of GetTotalCellsTakenUpToLayer. With 16 inner segments and threshold 5, index 80
        // takes the inner branch and still gives layer 5, segment 0, because it divides exactly.
        // Index -1 gives layer -1, segment -1, so callers test for -1 first.
        int layer = 0;

        if (index > GlobalSettings.SEGMENTS_IN_LOWER_LAYER * GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            layer = GlobalSettings.LAYER_RESOLUTION_CUTOFF;
            index -= GlobalSettings.SEGMENTS_IN_LOWER_LAYER * GlobalSettings.LAYER_RESOLUTION_CUTOFF;

           // Float division then floor matches integer division for the non-negative values
           // reached here.
           int bonusLayers = Mathf.FloorToInt(index / (float)GlobalSettings.SEGMENTS_IN_HIGHER_LAYER);
            layer += bonusLayers;

            segment = index % GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;
        }
        else
        {

            layer = Mathf.FloorToInt(index / (float)GlobalSettings.SEGMENTS_IN_LOWER_LAYER);
            segment = index % GlobalSettings.SEGMENTS_IN_LOWER_LAYER;

        }

        return layer;
    }

    /// <summary>
    /// Must split at the same boundary as ConvertIndexToLayer, or the layer and segment disagree.
    /// </summary>
    public static int ConvertIndexToSegment(int index)
    {
        int segment = 0;

        if (index > GlobalSettings.SEGMENTS_IN_LOWER_LAYER * GlobalSettings.LAYER_RESOLUTION_CUTOFF)
        {
            index -= GlobalSettings.SEGMENTS_IN_LOWER_LAYER * GlobalSettings.LAYER_RESOLUTION_CUTOFF;
            segment = index % GlobalSettings.SEGMENTS_IN_HIGHER_LAYER;

        }
        else
        {
            segment = index % GlobalSettings.SEGMENTS_IN_LOWER_LAYER;

        }

        return segment;
    }

    public static int ConvertIndexToLayer(int index)
    {
        // Only the layer is wanted, so the segment is discarded.
        int debug = 0;
        return ConvertIndexToLayer(index, out debug);
    }


    #region UtilityAnimCoroutines
    /// <summary>
    /// Fades in a canvas group
    /// </summary>
    /// <param name="group">The group to fade in</param>
    /// <param name="fadeDuration">The duration of the fade</param>
    /// <param name="currentAlpha">The starting alpha of the fade</param>
    /// <param name="complete">The finish callback</param>
    public static IEnumerator FadeInCanvasGroup(CanvasGroup group, float fadeDuration, float currentAlpha, System.Action complete)
    {
        // Yielding the inner enumerator runs the whole fade before the callback. A null callback
        // is skipped.
        yield return FadeInCanvasGroup(group, fadeDuration, currentAlpha);

        complete?.Invoke();
    }

    /// <summary>
    /// Fades in a canvas group
    /// </summary>
    /// <param name="group">The group to fade in</param>
    /// <param name="fadeDuration">The duration of the fade</param>
    /// <param name="currentAlpha">The starting alpha of the fade</param>
    public static IEnumerator FadeInCanvasGroup(CanvasGroup group, float fadeInDuration, float currentAlpha)
    {
        float start = currentAlpha;
        float end = 1.0f;
        // The timer starts part-way, so the time left matches the alpha still to cover. Alpha 0.5
        // over 1s leaves 0.5s. Real time is used, so the fade still runs while Time.timeScale is
        // 0.
        float timer = currentAlpha / end * fadeInDuration;
        float realTimeLastFrame = Time.realtimeSinceStartup;

        // The loop runs one frame past the duration, and Lerp clamps t to 1, so alpha ends at
        // exactly 1.
        while (timer <= fadeInDuration)
        {
            timer += (Time.realtimeSinceStartup - realTimeLastFrame);

            // Lets the coroutine keep running if the group is destroyed mid-fade.
            if (group != null)
                group.alpha = Mathf.Lerp(start, end, (timer) / fadeInDuration);

            realTimeLastFrame = Time.realtimeSinceStartup;
            yield return null;
        }

    }

    /// <summary>
    /// Fades out a canvas group
    /// </summary>
    /// <param name="group">The group to fade out</param>
    /// <param name="fadeDuration">The duration of the fade</param>
    /// <param name="complete">The finish callback</param>
    public static IEnumerator FadeOutCanvasGroup(CanvasGroup group, float fadeDuration, float currentAlpha, System.Action complete)
    {
        yield return FadeOutCanvasGroup(group, fadeDuration, currentAlpha);

        complete?.Invoke();
    }

    /// <summary>
    /// Fades out a canvas group
    /// </summary>
    /// <param name="group">The group to fade out</param>
    /// <param name="fadeDuration">The duration of the fade</param>
    public static IEnumerator FadeOutCanvasGroup(CanvasGroup group, float fadeDuration, float currentAlpha)
    {
        float start = currentAlpha;
        float end = 0.0f;
        // Alpha 1 starts the full fade, while alpha 0.25 starts with 0.75 of the duration already
        // elapsed.
        float timer = (fadeDuration - (currentAlpha * fadeDuration));
        float realTimeLastFrame = Time.realtimeSinceStartup;

        while (timer <= fadeDuration)
        {
            timer += (Time.realtimeSinceStartup - realTimeLastFrame);
            group.alpha = Mathf.Lerp(start, end, (timer) / fadeDuration);
            realTimeLastFrame = Time.realtimeSinceStartup;
            yield return null;
        }
    }

    /// <summary>
    /// This is needed because Unity has an issue where, upon scene transition, Scroll rects are extremely broken and forget all their items
    /// </summary>
    public static IEnumerator ResetScrollRect(ScrollRect rect, ScrollRectSnapHelper helper, float lastScrollValue)
    {
        // WaitForSeconds uses scaled time, unlike the fades above.
        yield return new WaitForSeconds(0.05f);

        // The rect is moved first, then the snap helper is given the same value so both agree.
        rect.horizontalNormalizedPosition = lastScrollValue;
        helper.Reset(lastScrollValue);
    }

    #endregion
    #region Helpers

    /// <summary>
    /// Gets the cell index at a world position
    /// </summary>
    /// <param name="worldPosition"></param>
    /// <param name="centre"></param>
    /// <returns></returns>
    public static int GetArrayIndexFromPosition(Vector3 worldPosition, Vector3 centre, float centreRotation)
    {
        // Flattening z measures the distance in the XY plane only.
        worldPosition.z = 0.0f;

        // Layer boundaries sit 0.25 further out. With height_per_layer 0.5, a distance of 1.3
        // gives 1.05/0.5 = 2.1, which is layer 2.
        float distanceFromCentre = Mathf.Abs(Vector3.Distance(centre, worldPosition)) - 0.25f;


        int layer = Mathf.FloorToInt(distanceFromCentre / GlobalSettings.LAYER_THICKNESS);

        if (layer > 27)
            return -1;

        int indexOfLayer = 0;
        float rotationOfTiles = Utilities.GetRotationOfSegmentInLayer(layer);


        indexOfLayer = Utilities.GetTotalCellsTakenUpToLayer(layer);


        // The angle from CalculateAngle lies in (0, 360], so straight up gives 360. The % below
        // folds that to 0 after adding the ring's rotation.
        float angle = CalculateAngle(centre, worldPosition);
        angle += centreRotation;
        angle %= 360.0f;

        // An angle of 100 with 22.5 per segment gives segment 4.
        int offsetFromLayer = Mathf.FloorToInt(angle / rotationOfTiles);

        indexOfLayer += offsetFromLayer;

        return indexOfLayer;
    }

    /// <summary>
    /// Calculates the angle between two vectors
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public static float CalculateAngle(Vector3 from, Vector3 to)
    {
        // eulerAngles.z is counter-clockwise in [0, 360), so subtracting it from 360 gives a
        // clockwise angle from up.
        float angle = 360.0f - Quaternion.FromToRotation(Vector3.up, to - from).eulerAngles.z;
        return angle;
    }

    public static void RoundValue(ref float val)
    {
        // Rounds to four decimal places, so 1.234567 becomes 1.2346.
        val = Mathf.Round(val * 10000.0f) / 10000.0f;
    }


    /// <summary>
    /// Matching ignores case. Null and unknown text both map to NONE.
    /// </summary>
    public static CELL_ID ConvertStringToCellID(string text)
    {
        if (string.Equals("Jump", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.JUMP;
        if (string.Equals("Death", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.DEATH;
        if (string.Equals("Speed", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.SPEED;
        if (string.Equals("Float", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.FLOAT;
        if (string.Equals("Teleport", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.TELEPORT;
        if (string.Equals("Coin", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.COIN;
        if (string.Equals("Normal", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.NORMAL;
        if (string.Equals("Temporary", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.TEMPORARY;
        if (string.Equals("Sticky", text, System.StringComparison.OrdinalIgnoreCase))
            return CELL_ID.STICKY;

        return CELL_ID.NONE;
    }
    #endregion


}
