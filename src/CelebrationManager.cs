using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Celebration flow: OnAllCoinsCollected shows the end button, starts the frame counter and spins
/// the level until EndCelebration runs, by button or by timeout.
/// </summary>
public class CelebrationManager : SceneSingleton<CelebrationManager> {
	
	
	// World 1 Celebration Stuff ///////////////
	private AudioSourceSequencer kickSequencer;
	[SerializeField]
	private AudioSourceSequencer snareSequencer;
	[SerializeField]
	private AudioSourceSequencer coinSequencer;
	// Coin
	[SerializeField]
	private AudioSourceSequencer padPulseSequencer;
	[SerializeField] 
	private TrackDefinition bassSequenceDefinition;
	// Bass
	[SerializeField]
	private GameObject endButton;
	
	// Zoom out celebration
	[SerializeField]
	private GameObject cameraObject;
	// HOW IT WORKS!!: when player eats an index coin, a celebration effect and zoom out will occur.
	// how does it know when coins have been eaten? In the event OnCoinsCelebrationEvent
	int timer1;
	bool start_timer;

	[SerializeField]
	private CelebrationEffectPoolManager effectPoolManager;
	
	[SerializeField]
	private int sequenceDelay = 16;

	[Header("Zoom Out Celebration")]
	[SerializeField]
	private float zoomOutTarget = -50f;
	[SerializeField]
	private float zoomOutTime = 1f;

	[Header("Zoom In Celebration")]
	[SerializeField]
	private float zoomInTarget = -20f;
	[SerializeField]
	private float zoomInTime = 1f;

	[SerializeField] 
	private float endOfGameRotateSpeed = 20f;

	private int currentDirection = 1;
	
	
	/// <summary>
	/// Counted in FixedUpdate steps, so the wall-clock length depends on the fixed timestep; at the
	/// default 0.02 s, 288 steps is about 5.76 s.
	/// </summary>
	private int win_screen_delay = 288;

	private void Awake() {
		EventsManager.AddListener<OnAllCoinsCollected>(OnCoinsCelebrationEvent);
		EventsManager.AddListener<ResetEvent>(OnResetEvent);
		EventsManager.AddListener<OnWallHitEvent>(OnWallHit);
	}

	private void OnDestroy() {
		EventsManager.RemoveListener<OnAllCoinsCollected>(OnCoinsCelebrationEvent);
		EventsManager.RemoveListener<ResetEvent>(OnResetEvent);
		EventsManager.RemoveListener<OnWallHitEvent>(OnWallHit);
	}

	private void OnCoinsCelebrationEvent(OnAllCoinsCollected evt) {
		endButton.SetActive(true);
		
		start_timer = true;
			
		// Started by name so OnResetEvent can stop it with StopCoroutine by the same string.
		StartCoroutine("EndOfGameMove");
	}

	private void OnResetEvent(ResetEvent evt) {
		// Reset always restores the positive direction, whatever wall hits flipped it to.
		currentDirection = Mathf.Abs(currentDirection);
		StopCoroutine("EndOfGameMove");
		endButton.SetActive(false);
		start_timer = false;
		timer1 = 0;
	}

	private void ReenableMusic() {
	}

	private void OnSequencePlaysTrack(AudioSequencerTrack track, float delay) {
		effectPoolManager.GetRipples(track, delay);
	}

	private IEnumerator EndOfGameMove() {
		while (true) {
			// The value is passed every frame with no deltaTime factor, so the spin rate follows
			// frame rate.
			SceneSingleton<LevelSchematicManager>.Instance.RotateTransform(endOfGameRotateSpeed * currentDirection);
			yield return null;
		}
	}

	private void OnWallHit(OnWallHitEvent evt) {
		// Each wall hit reverses the spin; an even number of hits leaves it as it was.
		currentDirection = -currentDirection;
	}

	// accessible by a done button
	public void EndCelebration() {
		// Reached from the button or from FixedUpdate; clearing start_timer and timer1 below stops
		// the timeout from calling this again.
		EventsManager.Raise(new EndCelebrationEvent());
		
		SceneSingleton<OneShotSoundEffectManager>.Instance.play_win_screen_pop_up();

		endButton.SetActive(false);
		StopCoroutine("EndOfGameMove");

		// end of game timer
		start_timer = false;
		timer1 = 0;
	}
	
	private void FixedUpdate() {
		
		if (start_timer) {
			timer1++;
		}
		
		// Runs even when start_timer is false; it only stays quiet because timer1 is reset to 0 in
		// EndCelebration and on a reset.
		if (timer1 > win_screen_delay) {
			EndCelebration();
		}
	}
}
