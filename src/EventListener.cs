/*
 * Ties an EventsManager subscription to a GameObject's lifetime. Add attaches a component that
 * subscribes the delegate at once, and destroying that component unsubscribes the same delegate.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class EventListener : MonoBehaviour {
	public class EventHolderBase
	{
		
		
		public virtual void Remove()
		{
			
		}
	}
	
	public class EventHolder<T> : EventHolderBase where T : GameEvent
	{
		/// <summary>
		/// The exact delegate instance is kept because EventsManager looks up the wrapper to remove
		/// by this delegate as a key.
		/// </summary>
		private EventsManager.EventDelegate<T> evtDelegate_;
		
		public EventHolder(EventsManager.EventDelegate<T> evtDelegate)
		{
			evtDelegate_ = evtDelegate;
			EventsManager.AddListener<T>(evtDelegate);
		}
		
		public override void Remove()
		{
			EventsManager.RemoveListener<T>(evtDelegate_);
		}
	}
	
	private EventHolderBase eventHolder;
	
	public static EventListener Add<T> (GameObject go, EventsManager.EventDelegate<T> evtDelegate) where T : GameEvent
	{
		EventListener evtListener = go.AddComponent<EventListener>();
		evtListener.eventHolder = new EventHolder<T>(evtDelegate);
		return evtListener;
	}
	
	void OnDestroy()
	{
		eventHolder.Remove();
	}
}
