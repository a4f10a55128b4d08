/*
 * Fills the level editor's end-of-level panel with the current run's time and taps, plus the best
 * of each kept on this instance. It also starts an upload after a network check. Activate formats
 * ScoreManager's Timer as minutes, seconds and hundredths. It updates each best when none exists
 * or the run is lower, then writes all four texts. OnUploadPressed passes StartUpload to
 * NetworkPrompt as the success event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EndOfGameLevelEditor : SceneSingleton<EndOfGameLevelEditor> {
    [SerializeField]
    private Text currentTimeText;
    [SerializeField]
    private Text currentTapsText;
    
    [SerializeField]
    private Text bestTimeText;

    [SerializeField]
    private Text bestTapsText;

    /// <summary>
    /// -1 means nothing has been recorded yet, so the first Activate always sets the best.
    /// </summary>
    public float localBestTime = -1;
    public int localBestTaps = -1;

    private void Awake() {

    }

    private void OnDestroy() {
    }

    // called from event subscribed in editor inspector 
    public void Activate(OnLevelCompleteEvent evt) {
        // Hundredths go in the milliseconds slot. A Timer of 75.25 builds 1 minute, 15 seconds and
        // 25, shown below as 01:15:25.
        TimeSpan value = new TimeSpan(0, 0, 
            Mathf.FloorToInt(ScoreManager.Instance.Timer / 60f),
            Mathf.FloorToInt(ScoreManager.Instance.Timer % 60f),
            (int)(ScoreManager.Instance.Timer % 1 * 100f));
        
        currentTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", value.Minutes, value.Seconds, value.Milliseconds);
        currentTapsText.text = ScoreManager.Instance.TapsCompleted.ToString();
        
        // best time
        if (localBestTime == -1 || ScoreManager.Instance.Timer < localBestTime) {
	        localBestTime = ScoreManager.Instance.Timer;
        }
        
        // best taps
        if (localBestTaps == -1 || ScoreManager.Instance.TapsCompleted < localBestTaps) {
	        localBestTaps = ScoreManager.Instance.TapsCompleted;
        }
        
        // update the UI
        value = new TimeSpan(0, 0, 
	        Mathf.FloorToInt(localBestTime / 60f),
	        Mathf.FloorToInt(localBestTime % 60f),
	        (int)(localBestTime % 1 * 100f));
        bestTimeText.text = "Best Time: " + string.Format("{0:00}:{1:00}:{2:00}", value.Minutes, value.Seconds, value.Milliseconds);
        bestTapsText.text = "Best Taps: " + localBestTaps;
        
        print("EDITOR END OF ELVEL TYPE 2!!!!!!!!!!!!!!!!!!!!!!!!!!");
    }

    // called from event subscribed in editor inspector 
    public void Deactivate() {
      
    }
    
    public void OnUploadPressed() {
	    UnityEvent successEvent = new UnityEvent();
	    successEvent.AddListener(StartUpload);
	    
	    // No listener is added, so a failed network check leads to no action here.
	    UnityEvent failEvent = new UnityEvent();

	    SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation(NETWORK_OPERATIONS.ACCESS_ONLINE_CONTENT, successEvent, failEvent, new object[0]);

    }

    private void StartUpload() {
	    // Starts the upload once the network check succeeds; completion needs no further action.
	    SceneSingleton<UploadManager>.Instance.AttemptUpload(() => { });
    }
    
    public void OnRetryPressed() {
	    
	    
    }

    public void OnMenuButtonPressed() {
		
    }

    private void OnFadeOutComplete() {

    }
}
