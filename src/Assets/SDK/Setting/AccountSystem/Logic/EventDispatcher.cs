/*
 * Keeps one listener list per event type and calls every listener registered for an event's type
 * when it is dispatched; SingletonBase derives from it and ModuleManager wraps one.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher
{
    private Dictionary<string, List<Action<BaseEvent>>> _listeners = new Dictionary<string, List<Action<BaseEvent>>>();

    public void AddEventListener(string type, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (!_listeners.TryGetValue(type, out list))
        {
            list = new List<Action<BaseEvent>>();
            _listeners[type] = list;
        }
        // A listener already registered for a type is not added twice, so it runs once per
        // dispatch.
        if (!list.Contains(listener))
            list.Add(listener);
    }

    public void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (_listeners.TryGetValue(type, out list))
            list.Remove(listener);
    }

    public bool HasEventListener(string type)
    {
        List<Action<BaseEvent>> list;
        return _listeners.TryGetValue(type, out list) && list.Count > 0;
    }

    public void RemoveAllEventListender()
    {
        _listeners.Clear();
    }

    public void DispatchEvent(string type, object eventObj = null)
    {
        DispatchEventInstance(new BaseEvent(type, eventObj));
    }

    public void DispatchEventInstance(BaseEvent evt)
    {
        List<Action<BaseEvent>> list;
        // A type with no list dispatches to nobody.
        if (!_listeners.TryGetValue(evt.Type, out list))
            return;
        // Iterating a copy lets a listener add or remove listeners, itself included, without
        // breaking the loop; those changes apply from the next dispatch.
        foreach (Action<BaseEvent> listener in list.ToArray())
            listener(evt);
    }
}
