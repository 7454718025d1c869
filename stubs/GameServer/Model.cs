// Stand-in for the game server's records: players, games, boards, questions, and the reply writer.
using System.Text;
using System.Text.Json;

namespace GameServer;

public class User
{
    public long Id;
    public string Name, Lid, Lp, DeviceId, DevicePassword, FbId, FbPassword, PushId = "";
    public int LoginType = 1, Coins = 100, Tokens = 5, Swaps = 3, Skips = 3, DollTokens = 1, Doll;
    public string Dolls = "1111" + new string('0', 56);
    public int Wins, Losses, Pins, Correct, Wrong, Acch = 1, Unlt, NoAds, Shares;
    public List<long> Friends = new();
    public List<int> Achievements = new();
    public List<string> CodesUsed = new(), BadPurchases = new();
    public bool Bot;
    public long Current;
    public DateTime? TokenDue;
    public List<string[]> Pushes = new();
    internal Queue<int> AchvWaiting = new();
}

public class Game
{
    public long Id, Winner;
    public long[] Players = new long[2];
    public Category Cat;
    public int WinPins, Turn, Board;
    public bool Finished;
    public int[] Moves = new int[2], Yst = new int[2];
    public bool[] Accepted = new bool[2];
    public string[] Ids = { "0", "0" }, Locs = { "0,0,", "0,0," };
    public int[,] Buffs = new int[2, 4];
    public Spot[] Spots = new Spot[25];
    internal int[] Order;
    internal int Next;

    public int Of(long user) => Players[0] == user ? 0 : Players[1] == user ? 1 : -1;
    public int PinCount(int p) => Locs[p] == "0,0," ? 0 : Ids[p].Length;
}

public class Spot
{
    public int Status, Type;
    public Question Q;
}

public class Question
{
    public string Q, A;
    public string[] W;
}

public class Category
{
    public int Id, List;
    public string Name;
    public List<Question> Questions;
}

class Req(JsonElement e)
{
    public bool Has(string k) => e.TryGetProperty(k, out _);
    public string S(string k) => !e.TryGetProperty(k, out var v) ? "" : v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
    public long L(string k) => long.TryParse(S(k), out long n) ? n : 0;
    public int I(string k) => (int)L(k);
}

class Reply
{
    readonly StringBuilder b = new();

    public Reply T(string tag, object v)
    {
        string s = (v?.ToString() ?? "").Replace('<', '(').Replace('>', ')');
        b.Append('<').Append(tag).Append('>').Append(s).Append("</").Append(tag).Append('>');
        return this;
    }

    public override string ToString() => b.ToString();
}
