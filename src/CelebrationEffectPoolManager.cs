/*
 * Pools ripple effects by AudioSequencerTrack. Awake builds one list of inactive ripples per track
 * from the inspector definitions. GetRipples takes the first pooled ripple for a track, or makes a
 * new one, and registers OnRipplesFinished with the track as its data. PlayRipples then starts the
 * ripple after the given delay. When the ripple finishes, the callback puts it back in that
 * track's list and parents it here again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared inspector data for one pool: the prefab to copy and how many copies to make up front.
/// </summary>
[System.Serializable]
public class RipplesPoolDefinition
{
	public create_ripples ripplesPrefab;
	public int ripplesCount;
}

[System.Serializable]
public class CelebrationRipplePoolDefinition : RipplesPoolDefinition
{
	public AudioSequencerTrack ripplesTrack;
}

public class CelebrationEffectPoolManager : MonoBehaviour {
	[SerializeField]
	private List<CelebrationRipplePoolDefinition> ripplePoolDefinitions;

	private Dictionary<AudioSequencerTrack, List<create_ripples>> dict = new Dictionary<AudioSequencerTrack, List<create_ripples>>();
	
	private void Awake() {
		for (int i = 0; i < ripplePoolDefinitions.Count; ++i) {
			CelebrationRipplePoolDefinition definition = ripplePoolDefinitions[i];
			// Several definitions may name the same track, and their ripples then share one list.
			if (!dict.ContainsKey(definition.ripplesTrack)) {
				dict.Add(definition.ripplesTrack, new List<create_ripples>());
			}
			for (int j = 0; j < definition.ripplesCount; ++j) {
				create_ripples ripples = Instantiate(definition.ripplesPrefab);
				ripples.transform.parent = transform;
				ripples.gameObject.SetActive(false);
				dict[definition.ripplesTrack].Add(ripples);
			}
		}
	}

	public create_ripples GetRipples(AudioSequencerTrack track, float delay) {
		create_ripples currentRipples;

		// Throws if the track has no list in dict; Awake adds a list for each defined track, and the
		// finished callback adds to an existing list.
		if (dict[track].Count > 0) {
			currentRipples = dict[track][0];
			dict[track].RemoveAt(0);
		} else {
			// Reaching here means the track has a list, so a definition for it exists and a prefab
			// is found. The new copy is not parented here until its finished callback runs.
			currentRipples = InstantiateNewRipples(track);
		}

		currentRipples.SetRipplesFinishedFunction(OnRipplesFinished, track);

		// manually lay it out in case its never been used before
		currentRipples.transform.position = Vector3.zero;
		
		StartCoroutine(PlayRipples(currentRipples, delay));
		
		return currentRipples;
	}
	
	private IEnumerator PlayRipples(create_ripples ripples, float delay) {
		yield return new WaitForSeconds(delay);

		// Activate runs before the object is enabled, so the circle is laid out at its starting
		// radius before its first Update.
		ripples.Activate();
		ripples.gameObject.SetActive(true);
	}

	private create_ripples InstantiateNewRipples(AudioSequencerTrack track) {
		create_ripples currentRipples = null;
        
		for (int i = 0; i < ripplePoolDefinitions.Count; ++i) {
			if (ripplePoolDefinitions[i].ripplesTrack == track) {
				currentRipples = Instantiate(ripplePoolDefinitions[i].ripplesPrefab);
				break;
			}
		}

		return currentRipples;
	}

	private void OnRipplesFinished(create_ripples ripples, object track) {
		dict[(AudioSequencerTrack)track].Add(ripples);
		// Activate may have moved the ripple under the level, so it is brought back under this
		// pool.
		ripples.transform.parent = transform;
	}
}
