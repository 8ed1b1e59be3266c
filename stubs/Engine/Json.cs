// Stand-in for the SimpleJSON library, on System.Text.Json: only what the game's scripts call. A missing key or
// index gives a node that equals null, whose Value is "" and whose As* are 0 and false.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonNode _node;

		JSONNode(JsonNode node) { _node = node; }

		public static JSONNode Parse(string json)
		{
			return new JSONNode(string.IsNullOrWhiteSpace(json) ? null : JsonNode.Parse(json));
		}

		public JSONNode this[string key]
		{
			get
			{
				JsonObject o = _node as JsonObject;
				JsonNode v;
				return new JSONNode(o != null && o.TryGetPropertyValue(key, out v) ? v : null);
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				JsonArray a = _node as JsonArray;
				return new JSONNode(a != null && index >= 0 && index < a.Count ? a[index] : null);
			}
		}

		public string Value
		{
			get
			{
				JsonValue v = _node as JsonValue;
				if (v == null) return "";
				string s;
				if (v.TryGetValue(out s)) return s;
				return v.GetValueKind() == JsonValueKind.Number ? v.ToJsonString() : v.ToJsonString().Trim('"');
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

		public bool AsBool
		{
			get
			{
				bool b;
				return bool.TryParse(Value, out b) && b;
			}
		}

		public override string ToString() { return _node == null ? "" : _node.ToJsonString(); }

		public static implicit operator string(JSONNode n) { return n == null ? null : n.Value; }

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null) return (object)a == null || a._node == null;
			// Each indexer call wraps a new node, so two reads of the same present key compare
			// unequal here, unlike SimpleJSON, whose indexer returns the stored node itself.
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o; }
		public override int GetHashCode() { return _node == null ? 0 : _node.GetHashCode(); }
	}
}
