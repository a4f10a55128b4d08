/*
 * Draws a trail of the player's position with a LineRenderer, then fades it out and destroys it.
 * Initialize must be called after Awake: it sets the material and the finished callback and starts
 * Activate. Activate samples while IsActive returns true, which the base class never does, so only
 * subclasses get a sampling loop. When sampling ends, the callback runs and ShrinkLine narrows the
 * line to zero width and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseTrailEffect : MonoBehaviour 
{
	[SerializeField]
	private float 		   decayDelay = 10f;
	[SerializeField]
	private int 		   maxVertCount = 200;
	[SerializeField]
	private float 		   addTime;
	private int 		   count;

	LineRenderer 		   lineRenderer;
	Action<BaseTrailEffect> lineRendererFinishedPopulating;

	List<Vector3> positions = new List<Vector3>();




    protected virtual void Awake()
	{
		lineRenderer = transform.GetComponent<LineRenderer>();
		// The trail object is moved under the level schematic manager's transform and given an
		// identity local rotation.
		transform.parent = SceneSingleton<LevelSchematicManager>.Instance.transform;
		transform.localRotation = Quaternion.identity;
		EventsManager.AddListener<ResetEvent>( OnResetEvent );
        EventsManager.AddListener<WarpEvent_finished>(do_nothing);
        print("TRAIL 11");
    }

	protected virtual void OnDestroy()
	{
		EventsManager.RemoveListener<ResetEvent>( OnResetEvent );
        EventsManager.RemoveListener<WarpEvent_finished>(do_nothing);
        print("TRAIL 12");
    }

    private void do_nothing(WarpEvent_finished evt)
    {

    }

    public void Initialize(Action<BaseTrailEffect> onLineRendererFinished, Material mat) 
	{
        print("TRAIL 10");
        lineRenderer.sharedMaterial = mat;
		lineRendererFinishedPopulating = onLineRendererFinished;
		StartCoroutine("Activate");

	}

	protected virtual bool IsActive()
	{
        print("TRAIL 9");
        return false;
	}

	/// <summary>
	/// Each pass adds one player position and waits addTime seconds. The points come from the
	/// positions list, which is the source of truth for the line.
	/// </summary>
	IEnumerator Activate()
	{
		while (IsActive()) 
		{
			count++;
			lineRenderer.positionCount = count;
			positions.Add( SceneSingleton<LevelSchematicManager>.Instance.GetPlayerPosition(1) );
			// WarpEvent_finished is raised when the trail gets its second point.
			if (count == 2)
			{
				EventsManager.Raise( new WarpEvent_finished() );
			}
			// The point count is capped by dropping the oldest point. With maxVertCount 200, the
			// 200th sample pushes the count to 200, the first point is removed, and the line shows
			// 199 points.
			if (lineRenderer.positionCount >= maxVertCount) 
			{
				positions.RemoveAt( 0 );
				count--;
				lineRenderer.positionCount = count;
			}

			lineRenderer.SetPositions( positions.ToArray() );

			yield return new WaitForSeconds( addTime );
		}

		if (lineRendererFinishedPopulating != null)
		{
			lineRendererFinishedPopulating.Invoke (this);
		}

		// Start Decay of trail
		StartCoroutine( ShrinkLine() );

        print("TRAIL 8");
    }
	/// <summary>
	/// widthMultiplier is lerped from its current value to 0 over decayDelay seconds, one step per
	/// frame. With decayDelay 10, the width is half after 5 seconds. The object is destroyed once
	/// the timer reaches decayDelay.
	/// </summary>
	IEnumerator ShrinkLine()
	{
		float startLineWidth = lineRenderer.widthMultiplier;
		float timer 		 = 0;

		while (timer < decayDelay)
		{
			lineRenderer.widthMultiplier = Mathf.Lerp( startLineWidth, 0, timer / decayDelay );
			timer += Time.deltaTime;
			yield return null;
		}

		Destroy (gameObject);
        print("TRAIL 6");
    }

	void OnResetEvent(ResetEvent evt)
	{
        print("TRAIL 7");
    }
}
