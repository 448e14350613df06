// Stand-in for Unity's GameObject: components, active state, Find; lenient lookups on objects made from a prefab.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, asset, lenient, dying;
		readonly Transform t;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false, false)
		{
			PlayerLoop.roots.Add(t);
		}

		internal GameObject(string name, bool asset, bool lenient)
		{
			this.name = name;
			this.asset = asset;
			this.lenient = lenient;
			t = new RectTransform { go = this };
			components.Add(t);
		}

		public Transform transform => t;
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && !dying && !destroyed && !asset && (t._parent == null || t._parent.gameObject.activeInHierarchy);
		public bool isStatic { get; set; }
		public int layer { get; set; }
		internal bool Lenient => lenient || t._parent != null && t._parent.gameObject.Lenient;

		public void SetActive(bool value)
		{
			if (self == value)
				return;
			self = value;
			PlayerLoop.SyncTree(this);
		}

		// a component that the code adds was not in the prefab: the Inspector set none of its references
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T), false);

		internal Component AddComponent(Type type, bool inPrefab = true)
		{
			if (typeof(Transform).IsAssignableFrom(type))
				return t;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				if (Lenient)
					Resources.Fill(b, inPrefab);
				PlayerLoop.Sync(b);
			}
			return c;
		}

		public T GetComponent<T>() => (T)(object)Get(typeof(T), true);

		// On an object made from a prefab a missing component is added (when it can be).
		internal Component Get(Type type, bool add)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return add && Lenient && !type.IsAbstract && typeof(Component).IsAssignableFrom(type) ? AddComponent(type) : null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components)
				if (c is T x)
					list.Add(x);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			foreach (var c in GetComponentsInChildren<T>())
				return c;
			// When no object in the tree has one, this falls back to GetComponent, which on an
			// object made from a prefab may add the component; Unity returns null.
			return GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject g, List<T> list)
		{
			foreach (var c in g.components)
				if (c is T x)
					list.Add(x);
			foreach (var child in g.t.children)
				if (child.gameObject.self)
					Collect(child.gameObject, list);
		}

		// A name, or a path 'a/b/c' ('/a/b' from a root); active objects only.
		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split('/', 2);
			foreach (var r in PlayerLoop.roots.ToArray())
			{
				var found = Find(r, parts, !fromRoot);
				if (found != null)
					return found;
			}
			return null;
		}

		static GameObject Find(Transform at, string[] parts, bool deep)
		{
			if (!at.gameObject.activeInHierarchy)
				return null;
			if (at.name == parts[0])
			{
				var end = parts.Length == 1 ? at : at.Find(parts[1], false);
				if (end != null && end.gameObject.activeInHierarchy)
					return end.gameObject;
			}
			if (deep)
				foreach (var c in at.children.ToArray())
				{
					var found = Find(c, parts, true);
					if (found != null)
						return found;
				}
			return null;
		}
	}
}
