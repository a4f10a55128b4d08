/*
 * Handles SpecialAbilityEvent by cell type: it takes a named trail from OBJECT_POOLER, activates
 * it and calls setup(true) on its TRAIL_controller. Speed, float and sticky trails are gated by
 * static flags, which this class sets to true and never clears. Jump and teleport trails are made
 * on every matching event. Awake fills trailValuesDict from cellParings, and OnTrailFinishedAdding
 * searches it to clear an entry's activeEffect.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

public class TrailManager : SceneSingleton<TrailManager> 
{
	[SerializeField]
	private TrailValues[] cellParings;
	public static bool speed_trail_active = false;
    public static bool float_trail_active = false;
    public static bool stick_trail_active = false;

	//This is what gets queried by a given cell
	private Dictionary<CELL_ID, TrailValues> trailValuesDict = new Dictionary<CELL_ID, TrailValues>();

	private void Awake()
	{
		EventsManager.AddListener<SpecialAbilityEvent> (OnCellOverlap);

		// Dictionary.Add throws ArgumentException on a repeated key, so each cellParings entry
		// needs its own id. A repeated id stops the loop after the listener has already been
		// added.
		for (int i = 0; i < cellParings.Length; i++)
		{
			trailValuesDict.Add (cellParings[i].id, cellParings[i]);
		}
	}

	private void OnDestroy()
	{
		EventsManager.RemoveListener<SpecialAbilityEvent> (OnCellOverlap);
	}

	private void OnCellOverlap(SpecialAbilityEvent overlapEvent)
	{
        
        CreateEffect (overlapEvent.overlappedCell);
	}

    /// <summary>
    /// The flag is set before pooling, so it stays true even when the pool returns null.
    /// </summary>
    public void create_speed_trail()
    {
        speed_trail_active = true;
        GameObject speed_trail = OBJECT_POOLER.SharedInstance.GetPooledObject("TRAILS_speed");
        if (speed_trail != null)
        {
            speed_trail.SetActive(true);
            speed_trail.GetComponent<TRAIL_controller>().setup(true);
        }
    }

	private void CreateEffect(CELL_ID id)
	{
        if (id == CELL_ID.JUMP) {
            GameObject jump_trail = OBJECT_POOLER.SharedInstance.GetPooledObject("TRAILS_jump");
            if (jump_trail != null)
            {
                jump_trail.SetActive(true);
                jump_trail.GetComponent<TRAIL_controller>().setup(true);
            }
        }
        // The speed case goes through create_speed_trail, so it shares that method's flag
        // handling.
        if (id == CELL_ID.SPEED && !speed_trail_active)
        {
            create_speed_trail();
        }
        if (id == CELL_ID.FLOAT && !float_trail_active)
        {
            float_trail_active = true;
            GameObject float_trail = OBJECT_POOLER.SharedInstance.GetPooledObject("TRAILS_float");
            if (float_trail != null)
            {
                float_trail.SetActive(true);
                float_trail.GetComponent<TRAIL_controller>().setup(true);
            }
        }

        if (id == CELL_ID.TELEPORT)
        {
            GameObject teleport_trail = OBJECT_POOLER.SharedInstance.GetPooledObject("TRAILS_warp");
            if (teleport_trail != null)
            {
                teleport_trail.SetActive(true);
                teleport_trail.GetComponent<TRAIL_controller>().setup(true);
            }
        }
        if (id == CELL_ID.STICKY && !stick_trail_active)
        {
            stick_trail_active = true;
            GameObject stick = OBJECT_POOLER.SharedInstance.GetPooledObject("TRAILS_stick");
            if (stick != null)
            {
                stick.SetActive(true);
                stick.GetComponent<TRAIL_controller>().setup(true);
            }
        }
    }


	/// <summary>
	/// Its signature fits BaseTrailEffect's finished callback. Only the first entry whose
	/// activeEffect matches is cleared.
	/// </summary>
	void OnTrailFinishedAdding(BaseTrailEffect effect)
	{
		// Ensure we don't continue to use non-existant trail effects
		foreach (var cell in trailValuesDict)
		{
			if (cell.Value.activeEffect == effect)
			{
				cell.Value.activeEffect = null;
				break;
			}
		}
	}


}

/// <summary>
/// Pairs a cell id with a trail prefab and material. activeEffect is hidden in the Inspector and
/// holds the runtime instance.
/// </summary>
[Serializable]
public class TrailValues
{
	public BaseTrailEffect trailEffectPrefab;
	public CELL_ID 				   id;
	public Material 			   mat;

	[HideInInspector]
	public BaseTrailEffect 	activeEffect;
}
