// Replacement for the MiniJSON parser: System.Text.Json parses, and the result is turned into MiniJSON's types.
using System.Collections;
using System.Text.Json;

public class MyMiniJSON {
	/// <summary>A Hashtable for an object, an ArrayList for an array, else string, double, bool or null; null when the
	/// text is not JSON.</summary>
	public static object jsonDecode (string json) {
		try {
			using (JsonDocument document = JsonDocument.Parse(json))
				return Convert(document.RootElement);
		} catch (JsonException) {
			return null;
		}
	}

	static object Convert (JsonElement e) {
		switch (e.ValueKind) {
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject())
					table[p.Name] = Convert(p.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(Convert(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}
