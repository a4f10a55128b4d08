using UnityEngine;

public class CoinTrackAnalysis : MonoBehaviour
{
    /// <summary>
    /// Records the lowest layer that holds a coin. It stays -1 if there are no coins.
    /// </summary>
    private const int NOTE_THRESHOLD = 10;

    int lowestLayer = -1;

    public void AnalyseLevel(int[] levelData)
    {
        int levelIndex = 0;
        int numberOfCellsInThisLayer = 0;
        for (int i = 0; i < GlobalSettings.MAX_LAYERS_IN_DATA; i++)
        {
            //Find the number of cells present on this layer - and where it starts
            numberOfCellsInThisLayer = Utilities.GetNumberOfSegmentsInLayer(i);
            // Each layer's start is taken from its own offset and not summed, so this works with
            // layers of different sizes.
            levelIndex = Utilities.GetTotalCellsTakenUpToLayer(i);
            //Loop through a new 'level' data to find the place all our platforms start
            for (int j = 0; j < numberOfCellsInThisLayer; j++)
            {
                CELL_ID thisCell = (CELL_ID)levelData[levelIndex + j];
                if (thisCell == CELL_ID.COIN)
                {
                    lowestLayer = i;
                    return;
                }
            }
        }
    }
}
