// Stand-in for Unity's SystemInfo: a plain device name.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel => "StandIn";
	}
}
