// Stand-in for the SimpleJSON library on System.Text.Json: JSON.Parse, indexers by key and index,
// Count, conversion to string, a missing key that equals null, and ToString() as JSON (strings
// quoted).
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			using JsonDocument doc = JsonDocument.Parse(text);
			return new JSONNode(doc.RootElement.Clone());
		}
	}

	public class JSONNode
	{
		private readonly JsonElement? element;

		internal JSONNode(JsonElement? element) { this.element = element; }

		private bool IsMissing { get { return element == null || element.Value.ValueKind == JsonValueKind.Null; } }

		public JSONNode this[string key]
		{
			get
			{
				if (!IsMissing && element.Value.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty(key, out JsonElement v))
				{
					return new JSONNode(v);
				}
				return new JSONNode(null);
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				if (!IsMissing && element.Value.ValueKind == JsonValueKind.Array && index >= 0 && index < element.Value.GetArrayLength())
				{
					return new JSONNode(element.Value[index]);
				}
				return new JSONNode(null);
			}
		}

		public int Count
		{
			get
			{
				if (IsMissing) { return 0; }
				switch (element.Value.ValueKind)
				{
					case JsonValueKind.Array: return element.Value.GetArrayLength();
					case JsonValueKind.Object:
						int n = 0;
						foreach (JsonProperty p in element.Value.EnumerateObject()) { n++; }
						return n;
					default: return 0;
				}
			}
		}

		public string Value
		{
			get
			{
				if (IsMissing) { return null; }
				// For an object or array this gives its raw JSON text, where SimpleJSON's Value
				// gives an empty string.
				return element.Value.ValueKind == JsonValueKind.String ? element.Value.GetString() : element.Value.GetRawText();
			}
		}

		public static implicit operator string(JSONNode node) { return node == null ? null : node.Value; }

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.IsMissing;
			if (b == null) { return aNull; }
			return !aNull && ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b) { return !(a == b); }

		public override bool Equals(object obj) { return this == obj; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return IsMissing ? "null" : element.Value.GetRawText(); }
	}
}
