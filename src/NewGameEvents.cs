/*
 * Event payload classes passed through the game's event bus, where listeners subscribe by type;
 * each copies its constructor arguments into public fields, and those without fields serve purely
 * as signals identified by their type.
 */
using UnityEngine;

public class OnPlayerDeath : GameEvent
{
    /// <summary>
    /// True when the death came from a platform; playerPos is where the player was.
    /// </summary>
    public bool platformDeath;
    public Vector3 playerPos;
    public OnPlayerDeath(bool deathFromPlatform, Vector3 pos)
    {
        platformDeath = deathFromPlatform;
        playerPos = pos;
    }
}

public class OnCoinSpawned : GameEvent
{
    public OnCoinSpawned()
    {
    }
}

public class OnCoinCollect : GameEvent
{
    public Vector3 location;
    /// <summary>
    /// Index of the collected coin; finalCoin is set by the sender when this was the last one.
    /// </summary>
    public int index;
    public bool finalCoin;
    public OnCoinCollect(Vector3 locationCollected, int index, bool final)
    {
        this.location = locationCollected;
        this.index = index;
        this.finalCoin = final;
    }
}


public class OnLevelCompleteEvent : GameEvent
{
    public GameManager.GAMEMODE mode;
    /// <summary>
    /// Holds the coinsCollected argument, the count of coins collected in the level.
    /// </summary>
    public int coinsInLevel;
    public OnLevelCompleteEvent(GameManager.GAMEMODE currentMode, int coinsCollected)
    {
        mode = currentMode;
        coinsInLevel = coinsCollected;
    }
}

public class OnAllCoinsCollected : GameEvent
{
    public OnAllCoinsCollected()
    {

    }
}


public class StartCelebrationEvent : GameEvent
{
    public StartCelebrationEvent()
    {
    }
}

public class EndCelebrationEvent : GameEvent
{
    public EndCelebrationEvent()
    {
    }
}
#region CHARACTER_INFLUENCED
public class WarpEvent : GameEvent
{
    /// <summary>
    /// Carries the warp state the sender passed in.
    /// </summary>
    public bool isWarped;
    public WarpEvent(bool warped)
    {
        isWarped = warped;
    }
}

public class WarpEvent_finished : GameEvent
{
    public WarpEvent_finished()
    {
    }
}


public class Player_Taps_For_Event : GameEvent
{
    public Player_Taps_For_Event()
    {

    }
}
#endregion
public class GameStartEvent : GameEvent
{
	public GameStartEvent()
	{ }
}



public class ResetEvent : GameEvent
{
    public bool startPreGame;
    public ResetEvent(bool preGame)
    {
        startPreGame = preGame;
    }
}

public class PlatformDeathDelayFinished : GameEvent
{
    public PlatformDeathDelayFinished()
    {
    }
}

#region CEILING_FLOOR_EVENT

public class OnFirstFrameFallEvent : GameEvent
{
    public OnFirstFrameFallEvent()
    {
    }
}

public class OnFloorHit : GameEvent
{
    public OnFloorHit()
    {
    }
}
public class on_glitch_sound : GameEvent
{
    public on_glitch_sound()
    {
    }
}


public class OnCeilingOrFloorHit : GameEvent
{
    /// <summary>
    /// Vertical velocity recorded just before the ceiling or floor contact.
    /// </summary>
    public float yVelocityBeforeHit;
    public OnCeilingOrFloorHit(float yVelocity)
    {
        yVelocityBeforeHit = yVelocity;
    }
}

#endregion

public class OnSpeedEventFinished : GameEvent
{
    public OnSpeedEventFinished()
    {
    }
}

#region UI_EVENTS

public class StartTransitionToScreenEvent : GameEvent
{
	/// <summary>
	/// Name of the scene being transitioned to; SharedUI compares it with its listed scene names.
	/// </summary>
	public string sceneName;
	/// <summary>
	/// Not set by the constructor, so it stays false unless the sender assigns it.
	/// </summary>
	public bool newScene;

	public StartTransitionToScreenEvent(string newSceneName)
	{
		sceneName = newSceneName;
	}
}

public class OnNewScreenActiveEvent : GameEvent
{
	public string sceneName;
	/// <summary>
	/// SharedUI reparents listed panels under this transform and copies its size.
	/// </summary>
	public Transform parent;

	public OnNewScreenActiveEvent(string newSceneName, Transform parentTransform)
	{
		sceneName = newSceneName;
		parent = parentTransform;
	}
}

#endregion
