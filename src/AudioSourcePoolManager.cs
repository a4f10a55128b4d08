/*
 * Keeps a pool of inactive AudioSource copies of one prefab under this object and lends each out
 * for a set time. RequestAudioSource takes the first free source, or makes a new one when none is
 * free. It then starts a coroutine that later stops the source, resets its volume, deactivates it
 * and puts it back in the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioSourcePoolManager : SceneSingleton<AudioSourcePoolManager>
{
	[SerializeField]
	private AudioSource audioSourcePrefab;
	[SerializeField]
	private int initialPoolSize = 40;

	private List<AudioSource> availableAudioSources = new List<AudioSource>();
	
	//-----------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		
		for (int i = 0; i < initialPoolSize; ++i)
		{
			AudioSource source = Instantiate(audioSourcePrefab);
			source.transform.parent = transform;
			source.gameObject.SetActive(false);
			availableAudioSources.Add(source);
		}
	}

	//-----------------------------------------------------------------------------------
	public AudioSource RequestAudioSource(float timeNeeded)
	{
		AudioSource source = null;

		if (availableAudioSources.Count > 0)
		{
			source = availableAudioSources[0];
			availableAudioSources.RemoveAt(0);
		}
		else
		{
			// A source made here joins the list when its coroutine returns it, so the pool can
			// grow past initialPoolSize.
			source = Instantiate(audioSourcePrefab);
			source.transform.parent = transform;
		}

		source.gameObject.SetActive(true);

		// A request of 2 seconds gets the source back after 2.5 seconds, stopped and ready for
		// reuse, so callers must be done with it by then.
		StartCoroutine(ReturnAudioSource(source, timeNeeded + 0.5f));

		return source;
	}

	//-----------------------------------------------------------------------------------
	private IEnumerator ReturnAudioSource(AudioSource source, float delay)
	{
		yield return new WaitForSeconds(delay);

		source.Stop();
		source.volume = 1;
		
		source.gameObject.SetActive(false);

		availableAudioSources.Add(source);
	}
}
