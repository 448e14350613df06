// Stand-in for Unity's Application and RuntimePlatform: paths in the build output (data in GAME_DATA_DIR if set), a blank screenshot, no browser.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer = 13,
		IPhonePlayer = 8,
		Android = 11
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				dir = string.IsNullOrEmpty(dir) ? Path.Combine(AppContext.BaseDirectory, "PlayerData") : dir;
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void OpenURL(string url)
		{
		}

		// A relative name is put beside dataPath, where a desktop player writes it.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(dataPath), filename), new Texture2D(1, 1, TextureFormat.ARGB32, false).EncodeToPNG());
		}
	}
}
