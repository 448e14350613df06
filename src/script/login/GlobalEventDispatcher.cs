/*
 * Gives the whole program one shared EventDispatcher through static add, remove and dispatch
 * methods, so senders and listeners need no reference to each other; eventObj defaults to null.
 */
using System;

public static class GlobalEventDispatcher
{
	private static EventDispatcher _dispatcher = new EventDispatcher();

	public static void AddEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.AddEventListener(type, listener);
	}

	public static void RemoveEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.RemoveEventListener(type, listener);
	}

	public static void DispatchEvent(string type, object eventObj = null)
	{
		_dispatcher.DispatchEvent(type, eventObj);
	}
}
