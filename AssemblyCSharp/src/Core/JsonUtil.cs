using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

/// <summary>
/// Reads the JSON files under Resources/ into Dictionary&lt;string, object&gt;, List&lt;object&gt;,
/// long, double, string and bool, and walks them by dotted paths such as "start_time.0.1".
/// </summary>
public class JsonUtil
{
	public static Dictionary<string, object> load(string path)
	{
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path))))
			return toObject(doc.RootElement) as Dictionary<string, object>;
	}

	private static object toObject(JsonElement e)
	{
		switch (e.ValueKind)
		{
		case JsonValueKind.Object:
			Dictionary<string, object> dict = new Dictionary<string, object>();
			foreach (JsonProperty p in e.EnumerateObject())
				dict[p.Name] = toObject(p.Value);
			return dict;
		case JsonValueKind.Array:
			List<object> list = new List<object>();
			foreach (JsonElement item in e.EnumerateArray())
				list.Add(toObject(item));
			return list;
		case JsonValueKind.Number:
			long l;
			return e.TryGetInt64(out l) ? l : (object)e.GetDouble();
		case JsonValueKind.String:
			return e.GetString();
		case JsonValueKind.True:
		case JsonValueKind.False:
			return e.GetBoolean();
		default:
			return null;
		}
	}

	/// <summary>Each part of the path is a key of an object or an index of a list; a missing one gives null.</summary>
	public static object getMiniObject(object json, string path)
	{
		foreach (string key in path.Split('.'))
		{
			Dictionary<string, object> dict = json as Dictionary<string, object>;
			List<object> list = json as List<object>;
			int index;
			if (dict != null)
				dict.TryGetValue(key, out json);
			else if (list != null && int.TryParse(key, out index) && index >= 0 && index < list.Count)
				json = list[index];
			else
				return null;
		}
		return json;
	}

	public static int getInt(object json, string path)
	{
		return Convert.ToInt32(getMiniObject(json, path));
	}

	public static string getString(object json, string path)
	{
		return Convert.ToString(getMiniObject(json, path));
	}
}
