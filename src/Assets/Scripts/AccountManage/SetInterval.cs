/*
 * Runs callbacks after a delay, once or repeatedly, from one shared hidden MonoBehaviour created
 * on first use. Each callback delegate owns at most one timer, and Update counts every timer down
 * by scaled or unscaled frame time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SetInterval
{
	private static Runner _runner;

	public static void Start(Action callback, float interval, bool ignoreTimeScale = false)
	{
		Start(callback, interval, ignoreTimeScale, true);
	}

	// repeat false: the callback runs once (SetTimeout)
	internal static void Start(Action callback, float interval, bool ignoreTimeScale, bool repeat)
	{
		if (_runner == null)
			_runner = new GameObject("SetInterval").AddComponent<Runner>();
		// Starting a callback that already has a timer replaces it and restarts its countdown.
		_runner.timers[callback] = new Timer { interval = interval, left = interval, ignoreTimeScale = ignoreTimeScale, repeat = repeat };
	}

	public static void Clear(Action callback)
	{
		if (_runner != null)
			_runner.timers.Remove(callback);
	}

	private class Timer
	{
		public float interval;
		public float left;
		public bool ignoreTimeScale;
		public bool repeat;
	}

	private class Runner : MonoBehaviour
	{
		public Dictionary<Action, Timer> timers = new Dictionary<Action, Timer>();

		private void Update()
		{
			// Keys are copied because callbacks may Start or Clear timers; TryGetValue skips ones
			// cleared earlier in the same frame.
			foreach (Action callback in new List<Action>(timers.Keys))
			{
				Timer timer;
				if (!timers.TryGetValue(callback, out timer))
					continue;
				timer.left -= timer.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
				if (timer.left > 0)
					continue;
				if (timer.repeat)
					timer.left += timer.interval;
				else
					timers.Remove(callback);
				callback();
			}
		}
	}
}
