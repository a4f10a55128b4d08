/*
 * A static event bus keyed by event class. Each typed listener is wrapped in an untyped delegate
 * that casts back to its class, and the wrappers for one class are chained into a multicast
 * delegate. delegateLookup maps the caller's delegate to its wrapper, so that exact wrapper can
 * later be removed from the chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEvent
{
	
}

public class EventsManager {
	
	// Type is the event class
	private static Dictionary<System.Type, EventDelegate> delegates =  new Dictionary<System.Type, EventDelegate>();
	/// <summary>
	/// Keyed by the caller's delegate, and delegates compare equal by target and method. So adding
	/// the same method on the same object again is ignored by the generic AddListener.
	/// </summary>
	private static Dictionary<System.Delegate, EventDelegate> delegateLookup = new Dictionary<System.Delegate, EventDelegate>();

	private delegate void EventDelegate(GameEvent e);
	public delegate void EventDelegate<T> (T e) where T : GameEvent;
	
	public static void AddListener<T>(EventDelegate<T> del) where T: GameEvent
	{
		if (delegateLookup.ContainsKey(del))
		{
			return;
		}
		
		EventDelegate internalDelegate = (GameEvent e) => del ((T)e);
		delegateLookup[del] = internalDelegate;
		
		EventDelegate tempDel;
		if (delegates.TryGetValue(typeof(T), out tempDel))
		{
			delegates[typeof(T)] = tempDel += internalDelegate;
		}
		else
		{
			delegates[typeof(T)] = internalDelegate;
		}
	}
	public static void AddListener(string eventType, EventDelegate<GameEvent> del, bool allowCopies = false)
	{
		if (delegateLookup.ContainsKey(del) && !allowCopies)
		{
			return;
		}
		// Type.GetType returns null for a name it can't resolve, and a null key makes the
		// dictionary calls below throw.
		System.Type type = System.Type.GetType(eventType);
		
		EventDelegate internalDelegate = (e) => del(e);
		delegateLookup[del] = internalDelegate;
		
		EventDelegate tempDel;
		if (delegates.TryGetValue(type, out tempDel))
		{
			delegates[type] = tempDel += internalDelegate;
		}
		else
		{
			delegates[type] = internalDelegate;
		}
	}
	
	public static void RemoveListener<T>(EventDelegate<T> del) where T : GameEvent
	{
		EventDelegate internalDelegate;
		if (delegateLookup.TryGetValue(del, out internalDelegate))
		{
			EventDelegate tempDel;
			if (delegates.TryGetValue(typeof(T), out tempDel))
			{
				tempDel -= internalDelegate;
				// Removing the last wrapper leaves null, so the entry is dropped rather than
				// stored as null.
				if (tempDel == null)
				{
					delegates.Remove(typeof(T));
				}
				else
				{
					delegates[typeof(T)] = tempDel;
				}
			}
			
			delegateLookup.Remove(del);
		}
	}
	public static void RemoveListener(string type, EventDelegate<GameEvent> del)
	{
		System.Type systemType = System.Type.GetType(type);
		
		EventDelegate internalDelegate;
		if (delegateLookup.TryGetValue(del, out internalDelegate))
		{
			EventDelegate tempDel;
			if (delegates.TryGetValue(systemType, out tempDel))
			{
				tempDel -= internalDelegate;
				if (tempDel == null)
				{
					delegates.Remove(systemType);
				}
				else
				{
					delegates[systemType] = tempDel;
				}
			}
			
			delegateLookup.Remove(del);
		}
	}
	public static void Raise(GameEvent e)
	{
		EventDelegate del;
		// Lookup uses the exact runtime type, so listeners for a base event class are not called
		// for subclasses. An event with no listeners does nothing.
		if (delegates.TryGetValue(e.GetType(), out del))
		{
            del (e);
		}
	}
}
