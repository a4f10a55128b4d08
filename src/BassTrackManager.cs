/*
 * Writes bass clips into an AudioSourceSequencer on the same object when a special ability first
 * overlaps a platform. AnalyseLevelForMelodies groups the level's solid cells into platforms and
 * records which of their cells are exposed. Awake loads the current world's bass bank and sets up
 * an empty BASS sequence. When a SpecialAbilityEvent first overlaps an exposed cell of a platform
 * that is not yet activated, a clip is chosen either by platform order or by layer. It is written
 * into the upcoming segment and into the segment half a track later. A reset clears the sequence
 * and the activation flags but keeps the analysed platforms.
 */
using System.Collections.Generic;
using UnityEngine;


public class BassTrackManager : MonoBehaviour
{
    #region Private Variables
    [SerializeField]
    private AudioClip[] audioClips;

    private AudioSourceSequencer sequencer;

    [SerializeField]
    private bool layerCalculatedBass;
    private List<PlatformInfo> platforms = new List<PlatformInfo>();

    /// <summary>
    /// Segments given a bass clip since the last reset. AddClipToMasterTrack writes nothing when
    /// its computed segment is already listed here.
    /// </summary>
    private List<int> occupiedIndexes = new List<int>();
    [SerializeField]
    private int sequencePlacementOffset = 1;

    #endregion

    #region Private Classes


    /// <summary>
    /// A group of same-type cells joined through left or lower neighbours, built by
    /// AnalyseLevelForMelodies.
    /// </summary>
    public class PlatformInfo
    {

        public int layerOccupied;   
        public CELL_ID cellType;
        public bool activated = false;
        public List<int> exposedIndexes = new List<int>();
        public List<int> totalIndexes = new List<int>();

        /// <summary>
        /// A cell counts as exposed when the cell one step up is not part of the platform; if it
        /// is, the cell one step down is checked instead, so each cell is added at most once. The
        /// layer is taken from the first cell added during analysis, and every platform gets that
        /// cell when it is created.
        /// </summary>
        public void SortExposedIndexes()
        {
            for (int i = 0; i < totalIndexes.Count; i++)
            {
                int currentIndex = totalIndexes[i];

                if (!CheckIndex(currentIndex, 1))
                {
                    CheckIndex(currentIndex, -1);
                }
            }

            layerOccupied = Utilities.ConvertIndexToLayer(totalIndexes[0]);
        }

        /// <summary>
        /// Adds the original index, not the neighbour, to exposedIndexes, and returns whether it
        /// did so.
        /// </summary>
        private bool CheckIndex(int originalIndex, int yOffset)
        {
            int platformTopIndex = Utilities.GetCellOffsetFromIndex(originalIndex, 0, yOffset);

            if (!totalIndexes.Contains(platformTopIndex))
            {
                exposedIndexes.Add(originalIndex);
                return true;
            }

            return false;
        }

    }
    #endregion


    void Awake()
    {
        // Assign Clips
        audioClips = ((WorldTrackBank)Resources.Load("World Audio Banks/World Track Bank " + ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex)).bassAudioClips;
        // Requires an AudioSourceSequencer on the same GameObject.
        sequencer = GetComponent<AudioSourceSequencer>();

        EventsManager.AddListener<SpecialAbilityEvent>(OnSpecialAbilityActivated);
        EventsManager.AddListener<ResetEvent>(OnResetEvent);

        // 24 slots hold copies of the bank back to back, repeated until every slot is filled, so
        // this assumes the bank has at most 8 clips. Any more would be cut short.
        AudioClip[] newClips = new AudioClip[24];

        sequencer.SetEmptySequence(AudioSequencerTrack.BASS);

        for (int i = 0; i < newClips.Length; i++)
        {
            newClips[i] = audioClips[i % audioClips.Length];
        }

        audioClips = newClips;
    }

    private void OnResetEvent(ResetEvent evt)
    {
        // set index to be true if it is between coin that have been collected
        sequencer.ResetSequencer();

        // Platforms are kept across resets and only their activation is cleared, so each platform
        // can trigger a clip once per attempt.
        occupiedIndexes.Clear();

        for (int i = 0; i < platforms.Count; i++) 
        {
            platforms[i].activated = false;
        }
    }

    void OnDestroy()
    {
        EventsManager.RemoveListener<SpecialAbilityEvent>(OnSpecialAbilityActivated);
        EventsManager.RemoveListener<ResetEvent>(OnResetEvent);
    }

    void OnSpecialAbilityActivated(SpecialAbilityEvent evt)
    {
        // Only the ability's first overlap of a cell other than DEATH counts, and the first
        // unactivated platform that lists that cell as exposed takes it.
        if (evt.overlappedCell != CELL_ID.DEATH)
        {
            if (!layerCalculatedBass)
            {
                if (evt.firstOverlap)
                {
                    for (int i = 0; i < platforms.Count; i++)
                    {
                        if ((!platforms[i].activated && platforms[i].exposedIndexes.Contains(evt.cellIndex)))
                        {
                            // After Awake the bank has 24 clips, so this picks clip i % 23;
                            // platform 23 uses clip 0 again.
                            AddClipToMasterTrack(i % (audioClips.Length - 1), evt.cellIndex);

                            platforms[i].activated = true;

                            break;
                        }
                    }
                }
            }
            else
            {
                // Reads the first platform before any other check, so this branch needs the
                // analysis to have found at least one platform.
                int layerNumber = platforms[0].layerOccupied;
                int platformLayerDetected = 0;

                if (evt.firstOverlap)
                {
                    for (int i = 0; i < platforms.Count; i++)
                    {
                        // Platforms are sorted by layer, so this counts the distinct layers seen
                        // up to platform i. Platforms on the lowest layer use clip 0, those on the
                        // next layer clip 1, and so on.
                        if (layerNumber != platforms[i].layerOccupied)
                        {
                            layerNumber = platforms[i].layerOccupied;

                            platformLayerDetected++;
                        }

                        if ((!platforms[i].activated && platforms[i].exposedIndexes.Contains(evt.cellIndex)))
                        {
                            AddClipToMasterTrack(platformLayerDetected, evt.cellIndex);

                            platforms[i].activated = true;

                            break;
                        }
                    }
                }
            }
        }
    }

    void AddClipToMasterTrack(int clipIndex, int platformIndex)
    {
        AudioClip clipToUse = audioClips[clipIndex];

        // Example with 32 segments: an active segment of 30 gives 31. The bump below makes it 32,
        // which wraps to 0.
        int targetIndex = (AUDIO_TIME_SETTER.active_audio_segment + 1) % GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;

        // When fixed_frame_count is 10 or more, the clip goes one segment further on.
        if (AUDIO_TIME_SETTER.fixed_frame_count >= 10)
        {
            ++targetIndex;
        }

        if (targetIndex >= GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK)
        {
            targetIndex = 0;
        }

        if (!occupiedIndexes.Contains(targetIndex))
        {
            sequencer.SetIndividualEntry(clipToUse, targetIndex);
            occupiedIndexes.Add(targetIndex);

            // The same clip is also written half a track later, so one trigger sounds twice per
            // loop; with 32 segments, segment 0 pairs with 16.
            targetIndex = (targetIndex + GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK / 2) % GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;
            sequencer.SetIndividualEntry(clipToUse, targetIndex);
            occupiedIndexes.Add(targetIndex);
        }
    }


    /// <summary>
    /// Groups cells other than COIN, NONE and NORMAL into platforms layer by layer. It then finds
    /// each platform's exposed cells and orders the platforms by layer.
    /// </summary>
    public void AnalyseLevelForMelodies(int[] levelData) 
    {
        int levelIndex = 0;
        for (int i = 0; i < GlobalSettings.MAX_LAYERS_IN_DATA; i++) 
        {
            //Find the number of cells present on this layer - and where it starts
            int numberOfCellsInThisLayer = Utilities.GetNumberOfSegmentsInLayer(i);
            {
                //Loop through a new 'level' data to find the place all our platforms start
                int cellIndexWithCoinOrNormalCell = 0;
                // Finds the first COIN, NONE or NORMAL cell so the scan below starts there. A run
                // of platform cells that wraps past the layer's first cell is then walked in one
                // pass, reaching each cell's left neighbour first. If no such cell exists, the
                // start stays 0.
                for (int j = 0; j < numberOfCellsInThisLayer; j++)
                {
                    CELL_ID cellID = (CELL_ID)levelData[levelIndex + j];
                    if (cellID == CELL_ID.COIN || cellID == CELL_ID.NONE || cellID == CELL_ID.NORMAL)
                    {
                        cellIndexWithCoinOrNormalCell = j;
                        break;
                    }
                }

                for (int j = 0; j < numberOfCellsInThisLayer; j++)
                {
                    // Example: with 8 cells and a start of 3, j from 0 to 7 visits cells 3, 4, 5,
                    // 6, 7, 0, 1, 2 of the layer, offset by levelIndex.
                    int playableCellsInLevel = levelIndex + ((j + cellIndexWithCoinOrNormalCell) % numberOfCellsInThisLayer);
                    CELL_ID cellID = (CELL_ID)levelData[playableCellsInLevel];

                    if (cellID != CELL_ID.COIN && cellID != CELL_ID.NONE && cellID != CELL_ID.NORMAL)
                    {
                        bool createNewPlatform = true;

                        for (int platformIndex = 0; platformIndex < platforms.Count; platformIndex++)
                        {
                            // A cell joins the first platform of the same type that already holds
                            // its left or lower neighbour. Otherwise it starts a new platform.
                            if (IndexIsGroupedWithPlatformGroup(platforms[platformIndex], playableCellsInLevel, i, levelData.Length, cellID))
                            {
                                platforms[platformIndex].totalIndexes.Add(playableCellsInLevel);

                                createNewPlatform = false;
                                break;
                            }
                        }

                        
                        if (createNewPlatform)
                        {
                            PlatformInfo newPlatform = new PlatformInfo();
                            newPlatform.totalIndexes.Add(playableCellsInLevel);
                            newPlatform.cellType = cellID;

                            platforms.Add(newPlatform);
                        }

                    }
                }
            }

            // Layers are stored back to back, so the next layer starts right after this one's
            // cells.
            levelIndex += numberOfCellsInThisLayer;
        }

        for (int i = 0; i < platforms.Count; i++)
        {
            platforms[i].SortExposedIndexes();
        }

        // List.Sort is not stable, so platforms on the same layer may change order; only the layer
        // order is kept.
        platforms.Sort(new System.Comparison<PlatformInfo>((platformOne, platformTwo) => platformOne.layerOccupied.CompareTo(platformTwo.layerOccupied)));

    } 


    private bool IndexIsGroupedWithPlatformGroup(PlatformInfo info, int arrayIndex, int layerIndex, int levelInfoLength, CELL_ID idOfCheckedIndex) 
    {
        for (int i = 0; i < 2; i++)
        {
            int platformCheckIndex = arrayIndex;

            //Check to left or to the bottom
            if (i == 0)
            {
                platformCheckIndex = Utilities.GetCellOffsetFromIndex(arrayIndex, -1, 0);
            }
            else if (i == 1)
            {
                platformCheckIndex = Utilities.GetCellOffsetFromIndex(arrayIndex, 0, -1);
            }

            // Neighbour indexes outside the level data, and index 0, are never matched.
            if (platformCheckIndex > 0 && platformCheckIndex < levelInfoLength)
            {
                if (info.totalIndexes.Contains(platformCheckIndex) && info.cellType == idOfCheckedIndex)
                {
                    return true;
                }
            }
        }

        return false;
    }

    
}
