/*
 * Wraps an event type string and an optional payload for BaseEvent; NEWTAB_CLICK is its one named
 * type.
 */
using UnityEngine;

public class ShopEvent : BaseEvent
{
    public ShopEvent(string type, object eventObj = null)
        : base(type, eventObj)
    {
    }

    public static readonly string NEWTAB_CLICK = "newTabClick";
}
