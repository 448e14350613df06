// Stand-in for the MiniJSON encoder (imported with LITJson): jsonEncode handed on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace LITJson
{
	public static class MiniJSON
	{
		public static string jsonEncode(object json)
		{
			return JsonConvert.SerializeObject(json);
		}
	}
}
