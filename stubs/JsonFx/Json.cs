// Stand-in for JsonFx.Json: reading and writing JSON handed on to Newtonsoft.Json (public fields by name).
using Newtonsoft.Json;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value);
		}
	}

	public static class JsonWriter
	{
		public static string Serialize(object data)
		{
			return JsonConvert.SerializeObject(data);
		}
	}
}
