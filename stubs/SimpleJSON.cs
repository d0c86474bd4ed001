// Stand-in for the SimpleJSON script, which no registry serves: the members the scripts call, with
// the parsing handed to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON;

public static class JSON
{
    public static JSONNode Parse(string text) => new JSONNode(JsonDocument.Parse(text).RootElement);
}

public class JSONNode
{
    protected readonly JsonElement element;
    public JSONNode(JsonElement element) { this.element = element; }

    public JSONNode this[string key] => new JSONNode(element.GetProperty(key));
    public JSONNode this[int index] => new JSONNode(element[index]);
    public int Count => element.GetArrayLength();
    public JSONArray AsArray => new JSONArray(element);

    public static implicit operator string(JSONNode node)
    {
        return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
    }

    public override string ToString() => this;
}

public class JSONArray : JSONNode
{
    public JSONArray(JsonElement element) : base(element) { }
}
