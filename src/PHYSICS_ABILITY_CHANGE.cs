/*
 * Lists physics ability states, DEFAULT first as zero, INVALID last.
 */
using UnityEngine;

public enum PHYSICS_ABILITY_CHANGE
{
    DEFAULT,
    FLOAT,
    FLAPPY,
    STICKY,
    WARP,
    CELEBRATION,
    INVALID
}
