/*
 * Moves the camera along z toward a distance picked by game-state events, and adds a term for the
 * player's height while play is running. Awake subscribes the handlers and starts the pregame
 * distance. Each handler mostly sets the target distance, the smoothing divisor and the
 * gameStarted flag through one of three routine methods. Every frame, Update eases the current
 * distance toward its target and adds the player term. It then derives x from that distance and
 * writes the position, with y taken from the shake value.
 */
using UnityEngine;

public class Camera_Movements_2 : SceneSingleton<Camera_Movements_2>
{
	public GameObject player;
	public Camera this_camera;

	public static float cam_shake_y = 0f;

	float targetPosZ;
	float cameraVelocityZ;
	int maxLayer;
	bool gameStarted;
	float minDistance = -23f;
	float preGameCameraDistance = -70f;
	float pauseGameCameraDistance = -50f;
	float minVelocityRequiredForShake = -14f;
	float rotate_speed = 4f;

	void Awake()
	{
		EventsManager.AddListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);

		// Both the current and target distances start at -90, so the first frames ease from there
		// toward the pregame target of -70 that is set below.
		dist_game_state_target = -90f;
		dist_game_state = -90f;
 
		EventsManager.AddListener<ResetEvent>(OnGameReset);
		EventsManager.AddListener<GameStartEvent>(OnGameStart);
		EventsManager.AddListener<OnAllCoinsCollected>(OnGameComplete);
		EventsManager.AddListener<PlatformDeathDelayFinished>(OnPlatformDeathDelayFinished);

		// InGameRoutine pulls the camera back 1.9 units per layer; for example, maxLayer 10 gives
		// a target of -23 - 19 = -42.
		maxLayer = LevelGenerator.MAX_LAYER_FOR_LEVEL;
		this_camera.fieldOfView = UI_layout.game_world_cam_angle;

		// when the actual level_1_game scene is being loaded, we go through the pregame routine and so the camera
		// is pushed back from the so as to show off the whole level
		PreGameRoutine();
	}
	void OnDestroy()
	{
		EventsManager.RemoveListener<ResetEvent>(OnGameReset);
		EventsManager.RemoveListener<GameStartEvent>(OnGameStart);
		EventsManager.RemoveListener<OnAllCoinsCollected>(OnGameComplete);
		EventsManager.RemoveListener<PlatformDeathDelayFinished>(OnPlatformDeathDelayFinished);
		EventsManager.RemoveListener<OnCeilingOrFloorHit>(OnFloorOrCeilingHit);
	}
	void OnFloorOrCeilingHit(OnCeilingOrFloorHit hit)
	{
	}
	public static float acc_y;    // camera shake distance, oscillator
	float dec_y;
	float dec_y_ref;
	float momentum; 
	public static float momentum_initial; // distance above or below object, overall shake amount
	float momentum_potential;   // a la physics 
	float momentum_slow_down;
	public static bool above_zero;   // above zero, oscillator
	public static float cam_shake_distance;
	float cam_oscillation_frequency;
	int timer1;
	int timer2;
	void cam_shake_setup(float cam_shake_amount)
	{
		cam_shake_range = cam_shake_amount;
		cam_shake_distance = -cam_shake_amount * 0.05f;
		cam_oscillation_frequency = 4f;
		acc_y = cam_shake_distance;
		timer2 = 0;
		cam_shaking = true;
		above_zero = false;
		dec_y = 0.001f;
		momentum_slow_down = 0.5f;
	}
	public static float ROTATION_ANGLE;
	int rotation_direction;

	float cam_shake_multiplier;
	float cam_shake_x;

	float cam_x;
	float cam_y;
	float cam_z;

	float cam_x_target;
	float cam_y_target;
	float cam_z_target;
	float cam_z_pythagerous_target;

	float dist_game_state;
	float dist_game_state_target;
	float state_dist_smoothing;

	float dist_player;
	float dist_player_target;

	float cam_z_player_acc; 

	float cam_x_float_target;
	float cam_y_float_target;
	float cam_z_float_target;

	float cam_rot_x;
	float cam_rot_y;
	float cam_rot_z;

	float cam_rot_x_target;
	float cam_rot_y_target;
	float cam_rot_z_target;

	float dist_from_game;

	bool cam_going_up; 

	float shake_speed; 
	float shake_dist;
	bool cam_shaking;
	float cam_shake_range;
	float cam_shake_target_y;
	void Update()
	{
		// track down target dist from player
		if (gameStarted)
		{
			// Taking the negative absolute height means the camera pulls back the same amount
			// whether the player is above or below y = 0.
			dist_player_target = -Mathf.Abs(player.transform.position.y);
			// Closes 1/50 of the gap each frame; with a gap of 10 the first step is 0.2. Because
			// the step is per frame, the easing speed depends on frame rate.
			dist_player = dist_player - (dist_player - dist_player_target) / 50f;
		}
		// The divisor is set by every routine, and Awake calls PreGameRoutine, so it is 20 before
		// the first Update; going from -90 to -70, the first step lands on -89.
		dist_game_state = dist_game_state - ((dist_game_state - dist_game_state_target) / state_dist_smoothing);

		dist_from_game = dist_game_state + dist_player;

		cam_z = dist_from_game;
		// The x offset grows with the distance and with the sine of 1.1 times cam_rot_y, read as
		// degrees.
		cam_x = dist_from_game * Mathf.Sin(cam_rot_y * 1.1f * (Mathf.PI / 180f)) + cam_shake_x;
		
		if(cam_shaking)
		{
			if(cam_shake_range < 0)
			{
				// A negative range climbs by 3 per frame toward zero, so the shake dies away over
				// a fixed number of frames.
				cam_shake_range = cam_shake_range + 3f;
			}
			// The shake bound is range squared over 2000; after the step, a range of -27 gives y
			// within ±0.36.
			cam_shake_y = Random.Range(-(cam_shake_range * cam_shake_range) / 2000f, (cam_shake_range * cam_shake_range) / 2000f);
			
			// Once the range rises past zero, shaking stops and both offsets go back to zero.
			if(cam_shake_range > 0 )
			{
				cam_shaking = false;
				cam_shake_x = 0f;
				cam_shake_y = 0f;
			}
		}

		// y comes only from the shake, so the camera rests at y = 0.
		cam_y = cam_shake_y;

		transform.position = new Vector3(cam_x, cam_y, cam_z);
	}


	void PreGameRoutine()
	{
		dist_game_state_target = preGameCameraDistance;
		state_dist_smoothing = 20f;
		// gameStarted is cleared here so the player-height term holds still while the whole level
		// is on show.
		gameStarted = false;
	}

	void InGameRoutine()
	{
		dist_game_state_target = (minDistance - (1.9f * maxLayer));
		state_dist_smoothing = 20f;
		gameStarted = true;
	}

	void EndOfGameRoutine()
	{
		// Pulls back 20 from wherever the camera is now, with a slower divisor of 60.
		dist_game_state_target = transform.position.z - 20f;
		state_dist_smoothing = 60f;
		gameStarted = false;
	}

	void OnGameStart(GameStartEvent evt)
	{
		InGameRoutine();
	}
	void OnGameReset(ResetEvent evt)
	{
		// Refreshed so that InGameRoutine uses the layer count the generator holds at reset time.
		maxLayer = LevelGenerator.MAX_LAYER_FOR_LEVEL;
		gameStarted = false;
		// Without startPreGame, the distance target is left as it was.
		if (evt.startPreGame) PreGameRoutine();
	}
	void OnGamePause(PauseEvent evt)
	{
		print("PAUSED MOFO");
		cam_z = pauseGameCameraDistance;
		if (gameStarted) InGameRoutine();
		else PreGameRoutine();
	}
	void OnGameComplete(OnAllCoinsCollected evt)
	{
		EndOfGameRoutine();
	}
	void OnPlatformDeathDelayFinished(PlatformDeathDelayFinished evt)
	{
		PreGameRoutine();
	}
}
