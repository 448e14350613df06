/*
 * Tracks server time by storing the last server timestamp with the local real time it arrived, and
 * raises OnTimer about once per second from a hidden ticker created on the first subscription.
 */
using System;
using UnityEngine;

public static class TimeManager
{
    private static Ticker _ticker;
    private static long _serverTime;
    private static float _setAt;

    public static event Action OnTimer
    {
        add
        {
            if (_ticker == null)
                _ticker = new GameObject("TimeManager").AddComponent<Ticker>();
            _ticker.onTimer += value;
        }
        remove
        {
            if (_ticker != null)
                _ticker.onTimer -= value;
        }
    }

    public static double ServerTime
    {
        // Example: SetTime(1000) at real time 5.0, read at 7.5, gives 1002.5.
        get { return _serverTime + (double)(Time.realtimeSinceStartup - _setAt); }
    }

    public static DateTime ServerDate
    {
        // Seconds from the 1970 epoch shifted eight hours, giving UTC+8 wall time.
        get { return new DateTime(1970, 1, 1).AddHours(8).AddSeconds(ServerTime); }
    }

    public static void SetTime(long serverTime)
    {
        _serverTime = serverTime;
        _setAt = Time.realtimeSinceStartup;
    }

    private class Ticker : MonoBehaviour
    {
        public Action onTimer;
        private float _elapsed;

        private void Update()
        {
            // Scaled time, so a time scale of 0 stops the ticks.
            _elapsed += Time.deltaTime;
            if (_elapsed < 1)
                return;
            // Subtracting keeps the remainder: a 2.5-second frame fires once and leaves 1.5, so
            // the next frame fires again.
            _elapsed -= 1;
            if (onTimer != null)
                onTimer();
        }
    }
}
