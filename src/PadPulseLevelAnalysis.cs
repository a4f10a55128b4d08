/*
 * For each band of layers, counts how many segments in each half of the loop hold a cell that is
 * neither NONE nor COIN. It then scales each half's counts into the 0 to 1 range against that
 * half's own maximum. Half A covers the first half of the segments and half B the second. The
 * results are read back through ReturnAPercentages and ReturnBPercentages.
 */
using UnityEngine;

public class PadPulseLevelAnalysis : MonoBehaviour
{
    private const int LAYERS_IN_SEGMENTS = 3;

    [SerializeField]
    private float[] percentagePerChordA;
    [SerializeField]
    private float[] percentagePerChordB;

    public void AnalyseLevelForMelodies(int[] levelData)
    {
        int[] segmentsWithCellsInA = new int[8];
        int[] segmentsWithCellsInB = new int[8];

        int sideAvsideB = 0;
        int levelIndex = 0;

        for (int i = 0; i < GlobalSettings.MAX_LAYERS_IN_DATA; i++)
        {
            //Split between each side of the pulse
            sideAvsideB = (i - 2) / LAYERS_IN_SEGMENTS;
            int numberOfCellsInThisLayer = GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;

            //Loop through the number of entries to find out (roughly) where one half starts and ends
            for (int j = 0; j < numberOfCellsInThisLayer; j++)
            {
                // Layers below 20 store one cell per segment. From layer 20 up, a segment spans
                // two cells and counts if either one is solid. levelIndex advances by the number
                // of cells read, not by the segment count.
                if (i < 20)
                {
                    CELL_ID cellType = (CELL_ID)levelData[levelIndex];
                    if (cellType != CELL_ID.NONE && cellType != CELL_ID.COIN)
                    {
                        if (j >= numberOfCellsInThisLayer / 2)
                        {
                            segmentsWithCellsInB[sideAvsideB]++;
                        }
                        else
                        {
                            segmentsWithCellsInA[sideAvsideB]++;
                        }
                    }

                    levelIndex += 1;

                }
                else
                {
                    CELL_ID cellType_A = (CELL_ID)levelData[levelIndex];
                    CELL_ID cellType_B = (CELL_ID)levelData[levelIndex + 1];

                    if ((cellType_A != CELL_ID.NONE && cellType_A != CELL_ID.COIN) || (cellType_B != CELL_ID.NONE && cellType_B != CELL_ID.COIN))
                    {
                        if (j >= numberOfCellsInThisLayer / 2)
                        {
                            segmentsWithCellsInB[sideAvsideB]++;
                        }
                        else
                        {
                            segmentsWithCellsInA[sideAvsideB]++;
                        }
                    }

                    levelIndex += 2;
                }
            }
        }

        percentagePerChordA = DeterminePercentages(segmentsWithCellsInA);
        percentagePerChordB = DeterminePercentages(segmentsWithCellsInB);
    }

    /// <summary>
    /// Example: counts of 4, 2 and 0 with a maximum of 4 give 1, 0.5 and 0. If every count is zero,
    /// the output stays all zeros and no division happens.
    /// </summary>
    private float[] DeterminePercentages(int[] segmentArray)
    {
        int segmentMax = -1;
        float[] output = new float[8];

        for (int i = 0; i < segmentArray.Length; i++)
        {
            if (segmentArray[i] > segmentMax)
            {
                segmentMax = segmentArray[i];
            }
        }

        if (segmentMax > 0)
        {
            for (int i = 0; i < output.Length; i++)
            {
                output[i] = (float)segmentArray[i] / (float)segmentMax;
            }
        }

        return output;
    }

    /// <summary>
    /// Returns the stored array itself rather than a copy, so callers share it with this component.
    /// </summary>
    public float[] ReturnAPercentages()
    {
        return percentagePerChordA;
    }

    public float[] ReturnBPercentages()
    {
        return percentagePerChordB;
    }
}
