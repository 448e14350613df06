// Stand-in for Unity's Time: advanced by the PlayerLoop, a fixed 1/30 s a frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static int frame;

		public static float deltaTime => 1f / 30;
		public static float unscaledDeltaTime => deltaTime;
		public static float time => (float)(frame / 30.0);
		public static float realtimeSinceStartup => time;
	}
}
