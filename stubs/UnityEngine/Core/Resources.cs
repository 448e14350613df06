// Stand-in for Unity's Resources: text assets and prefab files from Resources/ in the build output, blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] textFiles = { ".txt", ".xml", ".bytes", ".json" };
		static Dictionary<string, Type> types;
		static int depth;

		public static Object Load(string path) => Load(path, typeof(Object));

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			if (cache.TryGetValue(key, out var o))
				return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string text = textFiles.FirstOrDefault(e => File.Exists(file + e));
			if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
				o = Prefab(path, File.ReadAllLines(file + ".prefab"));
			else if (type.IsAssignableFrom(typeof(TextAsset)) && text != null)
				o = new TextAsset(File.ReadAllBytes(file + text));
			else if (type.IsAssignableFrom(typeof(GameObject)) && !path.StartsWith("Scene/"))
				// missing art (an effect, a model, an icon): a blank placeholder holding a blank sprite; a scene is not art
				o = Prefab(path, new[] { "SpriteRenderer" });
			else if (type == typeof(Sprite))
				o = Sprite.Create(new Texture2D(64, 64, TextureFormat.ARGB32, false), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
			else if (type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset) && !type.IsAbstract)
				o = (Object)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
					? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
			else
				return null;
			o.name = Path.GetFileName(path);
			return cache[key] = o;
		}

		// A prefab file: lines naming the scripts on the root ("ShopUI" or "ShopUI, Other"), and lines "Child/Path: TypeA, TypeB"
		// putting components on a child ("-Child/Path: ..." makes that child inactive; "TypeA isOn=true" sets a property of TypeA).
		// Blank lines and lines starting with # are skipped.
		static GameObject Prefab(string path, string[] lines)
		{
			var root = new GameObject(Path.GetFileName(path), true, true);
			var scripts = new List<string>();
			foreach (var raw in lines)
			{
				string line = raw.Trim();
				int colon = line.IndexOf(':');
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				if (colon < 0)
				{
					scripts.Add(line);
					continue;
				}
				string at = line.Substring(0, colon).Trim();
				var child = root.transform.Find(at.TrimStart('-'), true).gameObject;
				Add(child, line.Substring(colon + 1), path);
				child.self &= !at.StartsWith("-");
			}
			foreach (var s in scripts)
				Add(root, s, path);
			return root;
		}

		// "TypeA, TypeB prop=value ...": each type, and the values that the Inspector gave its properties
		static void Add(GameObject g, string names, string path)
		{
			foreach (var words in names.Split(',').Select(n => n.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0))
				if (TypeOf(words[0]) is Type t && !t.IsAbstract)
				{
					var c = g.Get(t, true);
					// a sprite renderer's art is missing: a blank sprite stands in for it
					if (c is SpriteRenderer renderer)
						renderer.sprite = Load<Sprite>(path);
					foreach (var v in words.Skip(1).Select(w => w.Split('=')))
					{
						var p = t.GetProperty(v[0]);
						p.SetValue(c, Convert.ChangeType(v[1], p.PropertyType, CultureInfo.InvariantCulture));
					}
				}
				else
					Debug.LogError("Prefab " + path + ": no component type '" + words[0] + "'");
		}

		static Type TypeOf(string name)
		{
			if (types == null || !types.ContainsKey(name))
			{
				types = new Dictionary<string, Type>();
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
					if (a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
						foreach (var t in Types(a))
							if (t != null && typeof(Component).IsAssignableFrom(t))
							{
								types.TryAdd(t.Name, t);
								types.TryAdd(t.FullName, t);
							}
			}
			return types.GetValueOrDefault(name);
		}

		static Type[] Types(Assembly a)
		{
			try
			{
				return a.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types;
			}
		}

		// On a prefab object, the fields that the Inspector would fill: a Component or GameObject field left null gets
		// a child named after it (and the component on it) when the component is in the prefab; strings, arrays and lists get empty values.
		internal static void Fill(MonoBehaviour b, bool inPrefab)
		{
			if (depth > 3)
				return;
			depth++;
			try
			{
				for (var t = b.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					{
						var ft = f.FieldType;
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || ft.IsValueType || f.GetValue(b) != null)
							continue;
						object v = null;
						if (ft == typeof(string))
							v = "";
						else if (ft.IsArray)
							v = Array.CreateInstance(ft.GetElementType(), 0);
						else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
							v = Activator.CreateInstance(ft);
						else if (inPrefab && (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) && !f.IsDefined(typeof(HideInInspector)))
						{
							var child = b.transform.Find(f.Name, true).gameObject;
							v = ft == typeof(GameObject) ? child : child.Get(ft, true);
						}
						if (v != null)
							f.SetValue(b, v);
					}
			}
			finally
			{
				depth--;
			}
		}
	}
}
