// Stand-in for the Unity player's frame loop (host side, not Unity API): life cycle, coroutines, Invoke, Destroy, Frame() and Reset().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, rate;
		}

		const int Awake = 0, OnEnable = 1, Start = 2, FixedUpdate = 3, Update = 4, LateUpdate = 5, OnDisable = 6, OnDestroy = 7;
		static readonly string[] names = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnDisable", "OnDestroy" };
		static readonly Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();
		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();

		// The scene's root objects, in order.
		public static IEnumerable<GameObject> Roots => roots.Select(r => r.gameObject).ToArray();

		// One frame: Time advances 1/30 s; Start, FixedUpdate, Update, Invoke timers, coroutines, LateUpdate, then the Destroy calls that are due.
		public static void Frame()
		{
			Time.frame++;
			var list = behaviours.ToArray();
			foreach (var b in list)
				if (b.live && !b.started)
				{
					b.started = true;
					if (Call(b, Start) is IEnumerator e)
						b.StartCoroutine(e);
				}
			// FixedUpdate runs exactly once per frame here. Unity runs it once per fixed step,
			// 0.02 s by default, so zero or more times in a frame.
			foreach (int step in new[] { FixedUpdate, Update })
				foreach (var b in list)
					if (b.live && b.started)
						Call(b, step);
			foreach (var i in invokes.ToArray())
				if (i.owner.destroyed)
					invokes.Remove(i);
				else if (Time.time >= i.at - 1e-4f)
				{
					if (i.rate > 0)
						i.at += i.rate;
					else
						invokes.Remove(i);
					var m = Find(i.owner.GetType(), i.method);
					if (m == null)
						Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
					else
						Call(i.owner, m);
				}
			foreach (var c in coroutines.ToArray())
				if (c.done || c.owner.destroyed)
					coroutines.Remove(c);
				else if (c.frame < Time.frame && (c.wait is WaitForSeconds ? Time.time >= c.until - 1e-4f : !(c.wait is Coroutine w) || w.done))
					Step(c);
			foreach (var b in behaviours.ToArray())
				if (b.live && b.started)
					Call(b, LateUpdate);
			foreach (var d in doomed.ToArray())
				if (Time.time >= d.at - 1e-4f)
				{
					doomed.Remove(d);
					Kill(d.obj);
				}
		}

		// Destroys every object (OnDisable/OnDestroy called) and starts Time, resources and PlayerPrefs afresh.
		public static void Reset()
		{
			foreach (var r in roots.ToArray())
				Kill(r.gameObject);
			roots.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			Time.frame = 0;
			Resources.cache.Clear();
			PlayerPrefs.prefs = null;
		}

		internal static void Step(Coroutine c)
		{
			while (!c.done)
			{
				var e = c.stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception x)
				{
					Report(x);
					c.done = true;
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					c.done = c.stack.Count == 0;
					continue;
				}
				if (e.Current is IEnumerator inner)
				{
					c.stack.Push(inner);
					continue;
				}
				c.wait = e.Current;
				c.frame = Time.frame;
				if (c.wait is WaitForSeconds s)
					c.until = Time.time + s.seconds;
				return;
			}
		}

		internal static void SyncTree(GameObject g)
		{
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour b)
					Sync(b);
			foreach (var t in g.transform.children.ToArray())
				SyncTree(t.gameObject);
		}

		// Brings a behaviour's calls in line with its state: Awake once its object is active, then OnEnable/OnDisable.
		internal static void Sync(MonoBehaviour b)
		{
			bool active = !b.destroyed && b.go.components.Contains(b) && b.go.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				behaviours.Add(b);
				Call(b, Awake);
				active = !b.destroyed && b.go.activeInHierarchy;
			}
			if (!active && b.awoken)
				foreach (var c in coroutines)
					if (ReferenceEquals(c.owner, b))
						c.done = true;
			bool want = active && b.enabled;
			if (want != b.live)
			{
				b.live = want;
				Call(b, want ? OnEnable : OnDisable);
			}
		}

		static void Kill(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject g)
			{
				g.dying = true;
				SyncTree(g);
				foreach (var b in Tree(g).SelectMany(x => x.components.OfType<MonoBehaviour>()).ToArray())
					if (b.awoken)
						Call(b, OnDestroy);
				if (g.transform._parent != null)
					g.transform._parent.children.Remove(g.transform);
				else
					roots.Remove(g.transform);
				Mark(g);
			}
			else if (o is MonoBehaviour b)
			{
				b.go.components.Remove(b);
				Sync(b);
				if (b.awoken)
					Call(b, OnDestroy);
				b.destroyed = true;
				behaviours.Remove(b);
			}
			else if (!(o is Transform))
			{
				if (o is Component c)
					c.go.components.Remove(c);
				o.destroyed = true;
			}
		}

		static void Mark(GameObject g)
		{
			foreach (var x in Tree(g))
			{
				x.destroyed = true;
				foreach (var c in x.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour b)
						behaviours.Remove(b);
				}
			}
		}

		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));

		static object Call(MonoBehaviour b, int step)
		{
			if (!methods.TryGetValue(b.GetType(), out var m))
				methods[b.GetType()] = m = names.Select(n => Find(b.GetType(), n)).ToArray();
			return m[step] == null ? null : Call(b, m[step]);
		}

		static object Call(MonoBehaviour b, MethodInfo m)
		{
			try
			{
				return m.Invoke(b, null);
			}
			catch (TargetInvocationException x)
			{
				Report(x.InnerException);
				return null;
			}
		}

		static MethodInfo Find(Type t, string name)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
					return m;
			}
			return null;
		}

		// An exception in a script is logged and the loop goes on, as in Unity.
		static void Report(Exception x) => Debug.LogError(x);
	}
}
