/*
 * Forwards Start to SetInterval with a fixed false fourth argument, and forwards Clear with the
 * same callback.
 */
using System;

public static class SetTimeout
{
    public static void Start(Action callback, float delay, bool ignoreTimeScale = false)
    {
        SetInterval.Start(callback, delay, ignoreTimeScale, false);
    }

    public static void Clear(Action callback)
    {
        SetInterval.Clear(callback);
    }
}
