/*
 * Holds gameplay tuning values as public fields on a scene singleton, so each scene sets them in
 * the inspector and other code reads them through the instance. They cover warping, death delay,
 * player movement and input timing, jump collision, abilities, the spin before play starts, and
 * the level's start and end heights in cells.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class GameStats : SceneSingleton<GameStats>
{
    [Tooltip("Offset from the middle, what layer does the player start from when warped.")]
    public int warpStartHeight;
	
    [Header("Death Delay")]
    public float deathDelay;
    
    [Header("Player Movement")]
    
    [Tooltip("Degrees travelled per second.")]
    public float basePlayerSpeedDegreesPerSecond = 45f;
    
    [Tooltip("Height the player can jump.")]
    public float heightToJump = 3.7f;
    
    [Tooltip("Start Direction (1 for clockwise, -1 for anti-clockwise)")]
    public int startDirection = 1;

    [Tooltip("Delay in seconds from falling off platform before input is disabled")]
    public float inputDisabledAfterPlatformFallDelay = 0.1f;
    
    [Tooltip("Time which an input should be kept")]
    public float cachedInputTime = 0.1f;
	
    [Header("Collision Values")]
    [Range(1f, 0.5f)]
    public float collisionBoundaryJumping = 0.725f;
	
    [Header("Game Abilities")]
    [FormerlySerializedAs("blueJumpVelocity")]
    [Tooltip("Height of blue platform jump")]
    public float blueJumpHeight = 12f;
    
    public float speedBoostMultiplier = 2f;
    public float speedBoostTimePeriod = 2f;
    
    [Header("Pre Game Start")]
    [Tooltip("Rotation speed, before the player has pressed")]
    public float idleRotateSpeed = 5f;
    [Tooltip("Rotation speed, when the player has pressed")]
    public float startRotateSpeed = 180f;
    [Tooltip("At what point is the player dropped into the level")]
    public float rotationToDropPlayer = 2.5f;
    // how high up does the level begin?
    [Tooltip("At what layer does the level fall from")]
    public int levelStartHeightInCells = 30;

    [Header("End of Level")] 
    public int levelEndHeightInCells = 300;
}
