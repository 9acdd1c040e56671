// Stand-in for the SimpleJSON library (not served on NuGet): JSON.Parse and a read-only node over
// System.Text.Json, with only the members the game uses. A missing key gives an empty node.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			using (JsonDocument doc = JsonDocument.Parse(text))
				return new JSONNode(doc.RootElement.Clone());
		}
	}

	public class JSONNode
	{
		// default(JsonElement) (ValueKind Undefined) stands for a missing node.
		protected readonly JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this[string key]
		{
			get
			{
				JsonElement child;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out child))
					return new JSONNode(child);
				return new JSONNode(default(JsonElement));
			}
		}

		public string Value
		{
			get
			{
				switch (element.ValueKind)
				{
					case JsonValueKind.String: return element.GetString();
					case JsonValueKind.Number: return element.GetRawText();
					case JsonValueKind.True: return "true";
					case JsonValueKind.False: return "false";
					default: return "";
				}
			}
		}

		public int AsInt
		{
			get
			{
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
			}
		}

		public JSONArray AsArray
		{
			get { return new JSONArray(element); }
		}
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(JsonElement element) : base(element)
		{
		}

		// Empty when the node is not an array.
		public IEnumerable<JSONNode> Childs
		{
			get
			{
				if (element.ValueKind != JsonValueKind.Array)
					yield break;
				foreach (JsonElement item in element.EnumerateArray())
					yield return new JSONNode(item);
			}
		}
	}
}
