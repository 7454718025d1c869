using System.Text.Json.Nodes;

/// <summary>
/// A request to the game server: the keys in the order they are put, written as JSON text.
/// </summary>
public class JSONObject
{
    private JsonObject obj = new JsonObject();

    public void put(string key, int value)
    {
        obj[key] = value;
    }

    public void put(string key, long value)
    {
        obj[key] = value;
    }

    public void put(string key, string value)
    {
        obj[key] = value;
    }

    public string toString()
    {
        return obj.ToJsonString();
    }
}
