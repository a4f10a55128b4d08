/*
 * Loads the configured scene in the chosen mode, then invokes onSceneChange; since LoadScene
 * completes on the next frame, those listeners run before the new scene is loaded.
 */
using UnityEngine;

public class SharedUI : MonoBehaviour
{
	[SerializeField] private string[] sceneNamesToListenFor;

	private void Awake()
	{
		// Listeners added here are removed in OnDestroy, so the event bus stops calling this panel
		// once it is destroyed.
		EventsManager.AddListener<OnNewScreenActiveEvent>(OnNewSceneLoaded);
		EventsManager.AddListener<StartTransitionToScreenEvent>(OnTransitionToNewScreenEvent);
	}

	private void OnDestroy()
	{
		EventsManager.RemoveListener<OnNewScreenActiveEvent>(OnNewSceneLoaded);
		EventsManager.RemoveListener<StartTransitionToScreenEvent>(OnTransitionToNewScreenEvent);
	}

	private void OnEnable()
	{
		this.GetComponent<RectTransform>().sizeDelta = transform.parent.GetComponent<RectTransform>().sizeDelta;
		transform.localScale = Vector3.one;
	}

	private void OnNewSceneLoaded(OnNewScreenActiveEvent evt)
	{
		for (int i = 0; i < sceneNamesToListenFor.Length; i++)
		{
			if(string.Equals(sceneNamesToListenFor[i], evt.sceneName))
			{
				if (!string.Equals(gameObject.scene.name, evt.sceneName))
				{
					GetComponent<RectTransform>().SetParent(evt.parent);
					// SetParent keeps world position by default, which can alter local scale, so
					// scale is reset after reparenting.
					transform.localScale = Vector3.one;
					GetComponent<RectTransform>().sizeDelta = evt.parent.GetComponent<RectTransform>().sizeDelta;
					break;
				}
			}
		}
	}

	private void OnTransitionToNewScreenEvent(StartTransitionToScreenEvent evt)
	{
		for (int i = 0; i < sceneNamesToListenFor.Length; i++)
		{
			if (string.Equals(sceneNamesToListenFor[i], evt.sceneName))
			{
				if (!string.Equals(gameObject.scene.name, evt.sceneName))
				{
					transform.GetComponent<RectTransform>().SetParent(UILevelGeneration.Instance.transform);
					break;
				}
			}
		}
	}
}
