// Stand-in for UnityEngine.JsonUtility: public fields of a serializable object to and from JSON, through System.Text.Json.
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		private static readonly JsonSerializerOptions plain = new JsonSerializerOptions { IncludeFields = true };
		private static readonly JsonSerializerOptions pretty = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, plain);

		public static string ToJson(object obj) => ToJson(obj, false);

		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : plain);
	}
}
