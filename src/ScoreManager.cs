/*
 * Serializable classes describe saved progress: per-level records grouped for offline levels, a
 * list of online records keyed by onlineLevelID, and collected currency. ScoreManager counts taps
 * and level time from global events. GameStartEvent starts the TimeGame coroutine;
 * OnAllCoinsCollected or stop_timer stops it; ResetEvent stops it and zeros both counters.
 * Listeners are added in Awake and removed in OnDestroy, each after the base call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region Serialized save data classes
/// <summary>
/// Holds one level's progress: completion flags, best time and tap records, and start and
/// completion counts.
/// </summary>
[System.Serializable]
public class IndividualSaveDataEntry
{
	public bool 				completed;
	public bool 				tapsComplete;
	public bool 				timeComplete;
	public float 				timeRecord;
	public int 					tapsRecord;
	public bool 				tapsSolution;
	public bool 				timeSolution;
	public int 					times_completed;
	public int 					times_started;
	public bool					pro_complete;

}

/// <summary>
/// Adds onlineLevelID so an online level's record can be told apart within the list.
/// </summary>
[System.Serializable]
public class OnlineIndividualSaveDataEntry : IndividualSaveDataEntry
{
    public string				onlineLevelID;
}

[System.Serializable]
public class GroupSaveDataEntry
{
	[SerializeField]
	public IndividualSaveDataEntry[] individuals;
}

[System.Serializable]
public class ProgressSaveEntry
{
	public GroupSaveDataEntry[] 			offlineSaveData;
	public List<OnlineIndividualSaveDataEntry> 	onlineSaveData ;
	public int								currencyCollected;
}

#endregion

/// <summary>
/// Keeps track of the level timer and tap counter. Attach this to a level scene game object.
/// </summary>
public class ScoreManager : SceneSingleton<ScoreManager> {
	
	int 			tapsCompleted; 		// how many actions the user has completed.
	float 			timer;
	
	
	#region Properties
	public int TapsCompleted { get { return tapsCompleted; } }
	public float Timer { get { return timer; } }
	#endregion
	
	#region Initialization

	protected override void Awake() {
		
		base.Awake ();
		
		EventsManager.AddListener<ResetEvent>			( Reset );
		EventsManager.AddListener<Player_Taps_For_Event> ( OnPlayerActionCompleted );
		EventsManager.AddListener<GameStartEvent>		( OnGameStarted );
        EventsManager.AddListener<OnAllCoinsCollected>(OnAllCoinsCollected);
    }
	
	protected override void OnDestroy() {
		
		base.OnDestroy ();
		
		EventsManager.RemoveListener<ResetEvent>			( Reset );
		EventsManager.RemoveListener<Player_Taps_For_Event> ( OnPlayerActionCompleted );
		EventsManager.RemoveListener<GameStartEvent>		( OnGameStarted );
        EventsManager.RemoveListener<OnAllCoinsCollected>(OnAllCoinsCollected);
    }

	#endregion

	#region Public methods and Listeners
	/// <summary>
	/// StopCoroutine with a string only stops coroutines started with the string overload, which is
	/// how OnGameStarted starts TimeGame.
	/// </summary>
	public void Reset(ResetEvent evt ) {
		
		StopCoroutine( "TimeGame" );
		tapsCompleted = 0;
		timer = 0;
	}

	void OnPlayerActionCompleted( Player_Taps_For_Event evt ) {
		
		tapsCompleted++;
	}
    void OnAllCoinsCollected(OnAllCoinsCollected evt)
    { 
        StopCoroutine("TimeGame");
    }

	void OnGameStarted( GameStartEvent evt) {
		
		StartCoroutine ("TimeGame" );
	}

    public void stop_timer()
    {
        StopCoroutine("TimeGame");
    }

	#endregion
	
	#region Private methods
	
	/// <summary>
	/// Waits one Utilities.waitForFixedUpdate before counting. After that, each resume adds
	/// Time.deltaTime to timer, and the loop runs until it is stopped by name.
	/// </summary>
	IEnumerator TimeGame() {
		
		yield return Utilities.waitForFixedUpdate;
		while(true) {
            
            this.timer += Time.deltaTime;


            yield return Utilities.waitForFixedUpdate;
		}
	}



	#endregion
}
