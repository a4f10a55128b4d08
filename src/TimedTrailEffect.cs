/*
 * Keeps the base trail sampling until timer, advanced each frame in Update, reaches fillIn
 * seconds. fillIn is stored before the base Initialize starts sampling, so the first IsActive
 * check sees it.
 */
using UnityEngine;
using System;

public class TimedTrailEffect : BaseTrailEffect 
{
	private float fillInTime;
	float timer;

	public void Initialize(Action<BaseTrailEffect> onLineRendererFinished, Material mat, float fillIn)
	{
		fillInTime = fillIn;
		Initialize (onLineRendererFinished, mat);
	}

	protected override bool IsActive()
	{
		return timer < fillInTime;
	}

	void Update()
	{
		timer += Time.deltaTime;
	}
}
