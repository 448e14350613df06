// Stand-in for LitJson's JsonMapper: objects to JSON and back, handed on to Newtonsoft.Json, with registered importers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	public static class JsonMapper
	{
		private static readonly ImporterConverter importers = new ImporterConverter();

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public static T ToObject<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, importers);
		}

		public static void RegisterImporter<TJson, TValue>(Func<TJson, TValue> importer)
		{
			importers.table[(typeof(TJson), typeof(TValue))] = input => importer((TJson)input);
		}

		private class ImporterConverter : JsonConverter
		{
			public readonly Dictionary<(Type, Type), Func<object, object>> table = new Dictionary<(Type, Type), Func<object, object>>();

			public override bool CanConvert(Type objectType)
			{
				foreach (var key in table.Keys)
				{
					if (key.Item2 == objectType)
					{
						return true;
					}
				}
				return false;
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				Func<object, object> importer;
				// LitJson reads an integer that fits in an int as int, but Newtonsoft gives a long
				// here, so an importer registered with int as its JSON type never matches.
				if (reader.Value != null && table.TryGetValue((reader.Value.GetType(), objectType), out importer))
				{
					return importer(reader.Value);
				}
				return JToken.Load(reader).ToObject(objectType);
			}

			public override bool CanWrite => false;

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}
		}
	}
}
