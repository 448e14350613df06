// Stand-in for Unity's UnityEngine.Object: name, "fake null" once destroyed, Instantiate (deep copy with remapping), Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c && c.go != null ? c.go._name : _name; }
			set
			{
				if (this is Component c && c.go != null)
					c.go._name = value;
				else
					_name = value;
			}
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float t)
		{
			if ((object)obj != null)
				PlayerLoop.doomed.Add((obj, Time.time + t));
		}

		/// <summary>
		/// This does nothing here; Unity moves the object to a scene that is kept across scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

		// Like Unity: a copy of the whole GameObject (for a component, its GameObject's) whose serialized fields are copied,
		// references into the copied hierarchy pointing at the copies; then Awake/OnEnable of the copies.
		public static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject ?? (original as Component)?.go;
			if (g == null)
			{
				// An object without a GameObject gets a shallow clone here, so its reference
				// fields are shared with the original; Unity copies the serialized data instead.
				var o = (Object)original.MemberwiseClone();
				o.destroyed = false;
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(g, null, g.Lenient, map);
			copy.name = g.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, c.GetType(), map, 0);
			PlayerLoop.roots.Add(copy.transform);
			PlayerLoop.SyncTree(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, bool lenient, Dictionary<object, object> map)
		{
			var dst = new GameObject(src.name, false, lenient) { self = src.self, layer = src.layer, isStatic = src.isStatic };
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.CopyFrom(src.transform);
			if (parent != null)
			{
				dst.transform._parent = parent;
				parent.children.Add(dst.transform);
			}
			foreach (var c in src.components)
				if (!(c is Transform))
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = dst;
					dst.components.Add(n);
					map[c] = n;
				}
			foreach (var t in src.transform.children)
				CopyTree(t.gameObject, dst.transform, lenient, map);
			return dst;
		}

		// Fields of the engine's own types are all copied; a script's only when Unity would serialize them.
		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth)
		{
			for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// UnityEvent and delegate fields keep what the new component's constructor
					// set, so persistent listeners are not copied; Unity serializes a UnityEvent's
					// persistent listeners and copies them.
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType) || IsEvent(f.FieldType))
						continue;
					// Private fields marked SerializeField are skipped for scripts here, though
					// Unity serializes and copies them.
					if (!engine && !(f.IsPublic && Serializable(f.FieldType)))
						continue;
					f.SetValue(dst, Remap(f.GetValue(src), map, engine, depth));
				}
			}
		}

		static bool IsEvent(Type t) => t.Namespace == "UnityEngine.Events" || t.BaseType != null && t.BaseType != typeof(object) && IsEvent(t.BaseType);

		static bool Serializable(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
		}

		static object Remap(object v, Dictionary<object, object> map, bool engine, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			if (v is Object)
				return map.TryGetValue(v, out var m) ? m : v;
			if (v is Array a)
			{
				var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					r.SetValue(Remap(a.GetValue(i), map, engine, depth), i);
				return r;
			}
			var type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v)
					l.Add(Remap(e, map, engine, depth));
				return l;
			}
			if (engine || depth > 7)
				return v;
			var n = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(v, n, type, map, depth + 1);
			return n;
		}
	}
}
