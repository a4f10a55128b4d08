using System.Collections.Generic;
using UnityEngine;

public class CoinTrackManager : MonoBehaviour
{
    #region Private Variables
    [SerializeField]
    private SynthBank masterSynthBank;
    [SerializeField]
    private AudioClip snareClip;

    private bool gameStarted;

    [SerializeField]
    private PadPulseLevelAnalysis padPulseAnalysis;
    [SerializeField]
    private CoinTrackAnalysis coinAnalysis;

    [SerializeField]
    private PadPulseBank padBank;

    [SerializeField]
    private AudioSourceSequencer coins;
    [SerializeField]
    private AudioSourceSequencer padPulse;
    [SerializeField]
    private AudioSourceSequencer snare;

    private int coin_count; 

    private float scaledTime;

    [SerializeField]
    private int sequencePlacementOffset = 1;

    private List<int> occupiedIndexes = new List<int>();
    #endregion


    void Awake()
    {
        EventsManager.AddListener<OnCoinCollect>(OnCoinCollected);

        EventsManager.AddListener<ResetEvent>(OnResetEvent);

        coins.SetEmptySequence(AudioSequencerTrack.COIN);
        snare.SetEmptySequence(AudioSequencerTrack.SNARE);
        padPulse.SetEmptySequence(AudioSequencerTrack.PAD_PULSE);
    }

    private void OnResetEvent(ResetEvent evt)
    {
        occupiedIndexes.Clear();

        // set index to be true if it is between coin that have been collected
        coins.ResetSequencer();
        snare.ResetSequencer();
        padPulse.ResetSequencer();
    }


    void OnDestroy() 
    {
        EventsManager.RemoveListener<OnCoinCollect>(OnCoinCollected);
        EventsManager.RemoveListener<ResetEvent>(OnResetEvent);
    }

    void OnCoinCollected(OnCoinCollect evt) 
    {
        coin_count++;

        //This is the rotation (in degrees) of the whole level 
        float currentRotation = (SceneSingleton<LevelSchematicManager>.Instance.RotationValue % 360);

        //Which index and what layer did our most recent coin appear in?  I.E: Which audio segment to use.
        int indexOfSegment = Utilities.ConvertIndexToSegment(evt.index);
        // indexOfSegment is overwritten by the out parameter. The value from ConvertIndexToSegment
        // above is discarded.
        int layerOfSegment = Utilities.ConvertIndexToLayer(evt.index, out indexOfSegment);

        float rotationToSegment = Utilities.GetRotationOfSegmentInLayer(layerOfSegment);
        float rotationOfZero = Utilities.GetRotationOfSegmentInLayer(0);

        //Multiply the rotation of the segment in the layer by its index.
        // This can be used to calculate where the segment's arc 'starts' ( an arc or hunk of the circle / loop coming around
        float segmentRotationInLayer = indexOfSegment * Utilities.GetRotationOfSegmentInLayer(layerOfSegment);

        //The coin travels at a set time, so it will always take the coin same amount of time to travel.
        float timeIntervalOfSegments = GlobalSettings.CURRENT_LOOP_LENGTH / (Utilities.GetNumberOfSegmentsInLayer(layerOfSegment));

        float multiplerForTimeUntilNote = 0;
        // Snap it to the closes rotation from our rotation
        if (SceneSingleton<PlayerController>.Instance.currentDirection > 0)
        {
            // Moving forward, the segment start is snapped up to the next layer-0 boundary. It is
            // pushed forward 360 degrees if it is behind the current rotation, so the difference
            // is always measured ahead.
            segmentRotationInLayer += (rotationOfZero - (segmentRotationInLayer % rotationOfZero));

            if (segmentRotationInLayer < currentRotation)
            {
                segmentRotationInLayer += 360;
            }

            // Takes the shorter way round the circle. The result is divided into segment steps and
            // then scaled to seconds per segment.
            float rotationDiff = Mathf.Min(Mathf.Abs(segmentRotationInLayer - currentRotation), (360 - (segmentRotationInLayer - currentRotation)) % 360);
            rotationDiff = Mathf.Max(0, rotationDiff);
            rotationDiff /= rotationToSegment;

            multiplerForTimeUntilNote = rotationDiff * timeIntervalOfSegments;
        }
        else
        {
            segmentRotationInLayer -= (segmentRotationInLayer % rotationOfZero);
            float rotationDiff = Mathf.Min(Mathf.Abs(currentRotation - segmentRotationInLayer), (360 - (currentRotation - segmentRotationInLayer)) % 360);
            rotationDiff = Mathf.Max(0, rotationDiff);
            rotationDiff /= rotationToSegment;

            multiplerForTimeUntilNote = rotationDiff * timeIntervalOfSegments;
        }

        int targetSegment = (AUDIO_TIME_SETTER.active_audio_segment + 1) % GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;

        AudioClip audioToUse = masterSynthBank.GetSynthAudio(layerOfSegment);

        if (AUDIO_TIME_SETTER.fixed_frame_count >= 10)
        {
            ++targetSegment;
        }

        if (targetSegment >= GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK)
        {
            targetSegment = 0;
        }

        // This is read after the late-frame shift above, so it tests the same segment the entries
        // are written to.
        bool alreadyOccupied = occupiedIndexes.Contains(targetSegment);

        coins.SetIndividualEntry(audioToUse, targetSegment);

        CoinAddedToTrackEvent.COIN_TYPE type;

        //Check the index -  and whether this is on the first beat - a snare or a pad pulse
        if (targetSegment == 0 || targetSegment == 8 || targetSegment == 16 || targetSegment == 24) {
            int[] indexesToUse = new int[] { targetSegment, (targetSegment + (GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK / 2)) % GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK };

            if (!alreadyOccupied)
            {
                for (int i = 0; i < indexesToUse.Length; i++)
                {
                    if (!snare.IsIndexOccupied(indexesToUse[i]))
                    {
                        snare.SetIndividualEntry(snareClip, indexesToUse[i]);
                    }
                }
            }

            type = CoinAddedToTrackEvent.COIN_TYPE.SNARE;
        }
        else if (targetSegment == 6 || targetSegment == 14 || targetSegment == 22 || targetSegment == 30)
        {
            // Gives 0 for segments 6 and 22 and 1 for segments 14 and 30. With 32 segments: 6%16/8
            // = 0 and 14%16/8 = 1. These pick chord set A or B.
            int currentArrayToUse = (Mathf.FloorToInt((targetSegment % (GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK / 2)) / (GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK / 4)));
            List<AudioClip> sideClipsToUse;

            if (currentArrayToUse == 0)
            {
                sideClipsToUse = padBank.GetAudioClipsToUse(padPulseAnalysis.ReturnAPercentages());
            }
            else
            {
                sideClipsToUse = padBank.GetAudioClipsToUse(padPulseAnalysis.ReturnBPercentages());
            }

            if (!alreadyOccupied)
            {
                padPulse.SetIndividualEntry(sideClipsToUse, targetSegment);
            }

            type = CoinAddedToTrackEvent.COIN_TYPE.PAD_PULSE;
        }
        else
        {
            type = CoinAddedToTrackEvent.COIN_TYPE.NORMAL;
        }


        if (evt.finalCoin)
        {
            SceneSingleton<player_particles>.Instance.end_of_level_fireworks();
            type = CoinAddedToTrackEvent.COIN_TYPE.FINAL;
        }

        // A segment is recorded even when nothing was added to it, so a later coin on the same
        // segment adds no more snare or pad.
        occupiedIndexes.Add(targetSegment);


        EventsManager.Raise(new CoinAddedToTrackEvent(type, evt.location));
    }
}

public class CoinAddedToTrackEvent : GameEvent
{
    public enum COIN_TYPE
    {
        NORMAL,
        SNARE,
        PAD_PULSE,
        FINAL,
        FIREWORK,
        MAX
    };

    public COIN_TYPE coinType;

    public Vector3 pos;

    public CoinAddedToTrackEvent(COIN_TYPE coin, Vector3 position)
    {
        coinType = coin;
        pos = position;
    }
}
