// Stand-in for the share SDK's MiniJSON encoder: jsonEncode handed on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace cn.sharesdk.unity3d
{
	public static class MiniJSON
	{
		public static string jsonEncode(object json)
		{
			return JsonConvert.SerializeObject(json);
		}
	}
}
