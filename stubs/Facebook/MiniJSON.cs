// Stand-in for the Facebook SDK's MiniJSON (not the SDK itself): parsing handed to LitJson, results as plain objects.
using System.Collections.Generic;
using LitJson;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Dictionary<string, object>, List<object>, string, long, double, bool or null; null for text that is not JSON.
		public static object Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try { return Convert(JsonMapper.ToObject(json)); }
			catch (JsonException) { return null; }
		}

		static object Convert(JsonData d)
		{
			if (d == null) return null;
			switch (d.GetJsonType())
			{
				case JsonType.Object:
					var dict = new Dictionary<string, object>();
					foreach (string key in d.Keys) dict[key] = Convert(d[key]);
					return dict;
				case JsonType.Array:
					var list = new List<object>();
					for (int i = 0; i < d.Count; i++) list.Add(Convert(d[i]));
					return list;
				case JsonType.String: return (string)d;
				case JsonType.Int: return (long)(int)d;
				case JsonType.Long: return (long)d;
				case JsonType.Double: return (double)d;
				case JsonType.Boolean: return (bool)d;
				default: return null;
			}
		}
	}
}
