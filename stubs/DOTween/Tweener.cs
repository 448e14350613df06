// Stand-in for DOTween's Tweener: a value moved from its start to its end over the player loop's game time, with ease, loops and callbacks.
using System;
using System.Collections;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// This stub offers only five of DOTween's many eases.
	/// </summary>
	public enum Ease
	{
		Linear,
		InOutSine,
		OutBack,
		InBounce,
		OutBounce
	}

	public enum LoopType
	{
		Restart
	}

	public class Tweener
	{
		internal readonly object target;
		private readonly Func<float[]> getter;
		private readonly Action<float[]> setter;
		private float[] startValue;
		private float[] endValue;
		private readonly float duration;
		private float position;
		private Ease? ease;
		private int loops = 1;
		private int completedLoops;
		private bool started;
		private bool backwards;
		private bool autoKill = true;
		private bool playing = true;
		private bool complete;
		internal bool killed;
		private TweenCallback onComplete;

		internal Tweener(object target, float[] endValue, float duration, Func<float[]> getter, Action<float[]> setter)
		{
			this.target = target;
			this.endValue = endValue;
			this.duration = duration;
			this.getter = getter;
			this.setter = setter;
			DOTweenComponent.Add(this);
		}

		public Tweener From()
		{
			startValue = endValue;
			endValue = getter();
			started = true;
			Apply(0);
			return this;
		}

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		/// <summary>
		/// The loop type is ignored in this stub and every loop restarts from the start value,
		/// while DOTween also honours Yoyo and Incremental, which this enum lacks.
		/// </summary>
		public Tweener SetLoops(int loops, LoopType loopType)
		{
			this.loops = loops;
			return this;
		}

		public Tweener SetAutoKill(bool autoKill)
		{
			this.autoKill = autoKill;
			return this;
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		public bool IsPlaying()
		{
			return playing && !killed;
		}

		/// <summary>
		/// Unlike DOTween, whose Kill defaults complete to false, this stub requires the argument.
		/// </summary>
		public void Kill(bool complete)
		{
			if (killed)
			{
				return;
			}
			if (complete && !this.complete)
			{
				Start();
				Apply(1);
				this.complete = true;
				onComplete?.Invoke();
			}
			killed = true;
		}

		public IEnumerator WaitForCompletion()
		{
			while (!killed && !complete)
			{
				yield return null;
			}
		}

		internal void Play(bool forward)
		{
			if (killed || (forward ? position >= duration : position <= 0))
			{
				return;
			}
			backwards = !forward;
			playing = true;
			complete = false;
		}

		internal void Update(float deltaTime)
		{
			if (killed || !playing)
			{
				return;
			}
			if (target is UnityEngine.Object o && o == null)
			{
				killed = true;
				return;
			}
			Start();
			position = Math.Clamp(position + (backwards ? -deltaTime : deltaTime), 0, duration);
			Apply(duration > 0 ? position / duration : 1);
			if (backwards && position <= 0)
			{
				playing = false;
			}
			else if (!backwards && position >= duration)
			{
				completedLoops++;
				if (loops < 0 || completedLoops < loops)
				{
					position = 0;
					return;
				}
				playing = false;
				complete = true;
				onComplete?.Invoke();
				if (autoKill)
				{
					killed = true;
				}
			}
		}

		private void Start()
		{
			if (!started)
			{
				startValue = getter();
				started = true;
			}
		}

		private void Apply(float time)
		{
			float t = Evaluate(time);
			var value = new float[endValue.Length];
			for (int i = 0; i < value.Length; i++)
			{
				value[i] = startValue[i] + (endValue[i] - startValue[i]) * t;
			}
			setter(value);
		}

		private float Evaluate(float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.InOutSine:
					return -0.5f * (MathF.Cos(MathF.PI * t) - 1);
				case Ease.OutBack:
					t -= 1;
					return t * t * (2.70158f * t + 1.70158f) + 1;
				case Ease.InBounce:
					return 1 - Bounce(1 - t);
				case Ease.OutBounce:
					return Bounce(t);
				default:
					return -t * (t - 2);
			}
		}

		private static float Bounce(float t)
		{
			if (t < 1 / 2.75f)
			{
				return 7.5625f * t * t;
			}
			if (t < 2 / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
