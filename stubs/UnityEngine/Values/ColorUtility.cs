// Stand-in for Unity's ColorUtility: a Color as an HTML hex string.
namespace UnityEngine
{
	public static class ColorUtility
	{
		public static string ToHtmlStringRGB(Color c) => $"{Byte(c.r):X2}{Byte(c.g):X2}{Byte(c.b):X2}";

		static int Byte(float f) => (int)System.Math.Round(Mathf.Clamp01(f) * 255f);
	}
}
