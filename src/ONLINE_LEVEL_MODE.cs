/*
 * Lists online level listing modes; MAX, last, counts those before it.
 */
using UnityEngine;

public enum ONLINE_LEVEL_MODE
{
    NEW,
    TOP,
    RANDOM,
    TRENDING,
    MY_LEVELS,
    LIVE_LEVELS,
    SEARCHED_levels,
    FRIENDS,
    REPORTED,
    MAX
}
