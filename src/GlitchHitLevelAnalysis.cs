using UnityEngine;

public class GlitchHitLevelAnalysis : MonoBehaviour {
    bool[] sequenceRightToLeft;
    int[] sequenceLayerArray;

    public void AnalyseLevelForMelodies(int[] levelData, int totalSounds)
    {
        sequenceRightToLeft = new bool[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK];
        sequenceLayerArray = new int[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK];

        int numberOfSegments = GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;


        int[] highestSegmentPerIndex = new int[numberOfSegments];

        for (int i = 0; i < numberOfSegments; i++)
        {
            // Searches from layer 25 down for the highest layer with a solid cell in column i.
            // Layers of 64 cells use two cells per column. The search doubles i for those layers
            // and checks the following cell as the second.
            for (int layerIndex = 25; layerIndex >= 0; layerIndex--)
            {
                int startingCellOfLayer = Utilities.GetStartingCellOfLayer(layerIndex);

                startingCellOfLayer += i;

                if (Utilities.GetNumberOfSegmentsInLayer(layerIndex) == 64)
                {
                    if (CheckSegment(levelData, startingCellOfLayer + i) || CheckSegment(levelData, startingCellOfLayer + i + 1))
                    {
                        highestSegmentPerIndex[i] = layerIndex;
                        break;
                    }
                }
                else if (CheckSegment(levelData, startingCellOfLayer))
                {
                    highestSegmentPerIndex[i] = layerIndex;
                    break;
                }
            }
        }

        // j is always i + 1, wrapping round, so the last column is compared with column 0.
        int j = 1;
        for (int i = 0; i < highestSegmentPerIndex.Length; i++)
        {
            if (highestSegmentPerIndex[i] != highestSegmentPerIndex[j])
            {
                int highestSegmentFound = Mathf.Max(highestSegmentPerIndex[i], highestSegmentPerIndex[j]);
                int startCellForLayer;
                int segmentIndexToEscalate = 0;

                for (int layerIndex = highestSegmentFound; layerIndex >= 0; layerIndex--)
                {
                    startCellForLayer = Utilities.GetStartingCellOfLayer(layerIndex);
                    int numberOfSegmentsInLayer = Utilities.GetNumberOfSegmentsFromIndex(layerIndex);

                    //As the index of the segment has 2 indexes - we need to get the previous one also
                    if (numberOfSegmentsInLayer == 64)
                    {
                        continue;
                    }

                    int currentSegmentIndex = startCellForLayer + i;

                    bool isFull = false;

                    if (CheckSegment(levelData, currentSegmentIndex))
                    {
                        isFull = true;
                    }


                    //Always check the higher number - as this is the one we need to escalate to with the synth imbalance
                    currentSegmentIndex = startCellForLayer + (j % GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK);

                    bool cellPositionForJ = CheckSegment(levelData, currentSegmentIndex);


                    // Counts the layers where column i and column j differ in solidity. The count,
                    // clamped to the number of sounds, chooses the glitch sound.
                    if (cellPositionForJ != isFull)
                    {
                        segmentIndexToEscalate++;
                    }

                }

                segmentIndexToEscalate = Mathf.Clamp(segmentIndexToEscalate, 0, totalSounds-1);
                sequenceLayerArray[i] = segmentIndexToEscalate;

                if (segmentIndexToEscalate > 0)
                {
                    sequenceRightToLeft[i] = true;
                }
            }

            j++;
            j %= highestSegmentPerIndex.Length;
        }
    }

    public bool[][] GetSequenceArrays()
    {
        bool[][] arrays = new bool[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK][];

        //Sets size
        for (int i = 0; i < arrays.Length; i++)
        {
            arrays[i] = new bool[GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK];
        }

        for (int i = 0; i < sequenceRightToLeft.Length; i++)
        {
            if (sequenceRightToLeft[i])
            {
                // Row = sound index, column = segment. Only segments with a non-zero sound index
                // are set.
                arrays[sequenceLayerArray[i]][i] = true;
            }
        }

        return arrays;
    }

    //Finds the highest layer on which there is a cell in a segment - so the one higher in the level layout - this is the one we are going to use for the 
    //two tracks in order to power the pulse - the issue is that we use two arrays which each have 1/2 of the loop.

    //Check each first segment against second segment of the sequence - find the highest, store this against the sequence, 





    private bool CheckSegment(int[] levelData, int index)
    {
        return (levelData[index] != (int)CELL_ID.COIN && levelData[index] != (int)CELL_ID.NONE);
    }
}
