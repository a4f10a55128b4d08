/*
 * Lists grid cell kinds; NONE is zero, MAX counts those before.
 */
using UnityEngine;

public enum CELL_ID
{
    NONE,
    NORMAL,
    DEATH,
    JUMP,
    SPEED,
    FLOAT,
    TELEPORT,
    COIN,
    STICKY,
    TEMPORARY,
    MAX
}
