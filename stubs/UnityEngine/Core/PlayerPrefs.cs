// Stand-in for Unity's PlayerPrefs: kept in PlayerPrefs.json in Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs;
		static string file;

		static Dictionary<string, object> Prefs
		{
			get
			{
				string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				// The path is rebuilt on every access, so a changed GAME_DATA_DIR loads a
				// different store mid-run; Unity keeps one store for the whole run.
				if (prefs != null && f == file)
					return prefs;
				file = f;
				prefs = new Dictionary<string, object>();
				if (File.Exists(f))
					foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(f)))
						prefs[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
				return prefs;
			}
		}

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => Prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
	}
}
