// Stand-in for the MiniJSON script, which is not here: hands parsing on to System.Text.Json and gives
// back MiniJSON's shapes (dictionaries with their keys in order, lists, strings, longs, doubles, bools,
// null), and null for text that is not JSON.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize (string json)
		{
			try {
				using (JsonDocument document = JsonDocument.Parse (json))
					return Value (document.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object Value (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				foreach (JsonProperty p in e.EnumerateObject ())
					dict [p.Name] = Value (p.Value);
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object> ();
				foreach (JsonElement item in e.EnumerateArray ())
					list.Add (Value (item));
				return list;
			case JsonValueKind.String:
				return e.GetString ();
			case JsonValueKind.Number:
				long n;
				return e.TryGetInt64 (out n) ? (object)n : e.GetDouble ();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
