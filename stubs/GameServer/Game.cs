// Stand-in for the game server's rules: logins, menus, games and the computer opponent, kept in memory.
using System.Text.Json;

namespace GameServer;

public partial class Server
{
    public const int RndSt = 2010, FrndSt = 2011, FBSt = 2012, GameList = 2020, CompList = 2021, GLink = 2022,
        GRLink = 2023, Decline = 2024, Progress = 2030, Mistake = 2031, LoseTurn = 2032, Skip = 2033, Swap = 2034,
        SaveGame = 2035, StLink = 2040, Rename = 2041, SetDoll = 2042, PDoll = 2043, SPC = 2044, LO = 2045,
        Feed = 2046, ALink = 2047, Ping = 2048, AddFrnd = 2050, RemFrnd = 2051, FindFrnd = 2052, FBadd = 2053,
        FBrep = 2054, Code = 2060, Video = 2061, PCred = 2062, PTok = 2063, RegPush = 2064;

    static readonly (string Tag, int Code)[] Links =
    {
        ("RndSt", RndSt), ("FrndSt", FrndSt), ("FBSt", FBSt), ("GameList", GameList), ("CompList", CompList),
        ("GRLink", GRLink), ("Decline", Decline), ("ProgressLink", Progress), ("MistakeLink", Mistake),
        ("LoseTurnLink", LoseTurn), ("SkipLink", Skip), ("SwapLink", Swap), ("SaveGameLink", SaveGame),
        ("StLink", StLink), ("Rename", Rename), ("SetDoll", SetDoll), ("PDoll", PDoll), ("SPC", SPC), ("LO", LO),
        ("Feed", Feed), ("ALink", ALink), ("Ping", Ping), ("AddFrnd", AddFrnd), ("RemFrnd", RemFrnd),
        ("FindFrnd", FindFrnd), ("FBadd", FBadd), ("FBrep", FBrep), ("Code", Code), ("Video", Video),
        ("PCred", PCred), ("PTok", PTok), ("RegPush", RegPush)
    };

    static readonly int[] SpotTypes = { 0, 0, 0, 1, 1, 2, 2, 2, 2, 3, 3, 4, 5, 6, 7, 8, 9, 11, 12, 14, 15, 17 };

    static readonly Dictionary<int, (string Title, string Text, int Coins, string Share)> Achvs = new()
    {
        [1] = ("First Victory", "You won your first game!", 25, "won a first game!"),
        [2] = ("Recruiter", "You invited your friends to play!", 10, "invited friends to play!")
    };

    public int MinVersion = 100, Sale, Pas = 1, VideoCoins = 5;
    public bool Closed, Welcome = true;
    public double BotSkill = 0.5;
    public TimeSpan TokenWait = TimeSpan.FromMinutes(30);
    public Dictionary<string, (int Coins, int Tokens)> Codes = new()
    {
        ["HELLOWORLDCOINS00001"] = (100, 0),
        ["FREE1TOKENGIFTS00002"] = (0, 3)
    };

    public readonly List<User> Users = new();
    public readonly List<Game> Games = new();
    public readonly List<Category> Categories = new();
    public readonly List<string> Requests = new();
    public readonly List<(long User, string Msg)> Feedback = new();
    public readonly User Bot = new() { Id = 1000, Name = "Mystic Bot", Bot = true, Doll = 5 };
    readonly List<(int Id, int Parent, string Name)> lists = new();
    readonly Random rng = new(7);
    readonly object gate = new();
    long lastGame, lastUser = 1000;

    void LoadQuestions()
    {
        using var s = typeof(Server).Assembly.GetManifestResourceStream("questions.json");
        var d = JsonDocument.Parse(s, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement;
        foreach (var l in d.GetProperty("lists").EnumerateArray())
            lists.Add((l[0].GetInt32(), l[1].GetInt32(), l[2].GetString()));
        foreach (var c in d.GetProperty("categories").EnumerateArray())
            Categories.Add(new Category
            {
                Id = c.GetProperty("id").GetInt32(),
                List = c.GetProperty("list").GetInt32(),
                Name = c.GetProperty("name").GetString(),
                Questions = c.GetProperty("q").EnumerateArray().Select(x => new Question
                {
                    Q = x[0].GetString(),
                    A = x[1].GetString(),
                    W = x.EnumerateArray().Skip(2).Select(w => w.GetString()).ToArray()
                }).ToList()
            });
    }

    public string Handle(string json)
    {
        JsonElement e;
        try { e = JsonDocument.Parse(json).RootElement; }
        catch (JsonException) { return null; }
        if (e.ValueKind != JsonValueKind.Object) return null;
        lock (gate)
        {
            Requests.Add(json);
            var q = new Req(e);
            var o = new Reply();
            if (Closed) return o.T("CLOSED", 1).T("DATAOK", 1).ToString();
            int a = q.I("action");
            if (a >= 2000 && a <= 2002) return Login(a, q, o);
            User u = Users.Find(x => !x.Bot && x.Lid == q.S("LID") && x.Lp == q.S("LP"));
            if (u == null) return End(o, null, "NOTHINGBADLOGIN");
            switch (a)
            {
                case Ping: case SaveGame: return Menu(u, o);
                case Video:
                    u.Coins += VideoCoins;
                    return Menu(u, o);
                case LO: return End(o, u, "LOGOUT");
                case StLink:
                    o.T("Wins", u.Wins).T("Losses", u.Losses).T("Pins", u.Pins).T("Correct", u.Correct).T("Wrong", u.Wrong);
                    return End(o, u, "STATSMENU");
                case RndSt: case FrndSt: case FBSt: return StartGame(a, u, q, o);
                case GLink: case GRLink: return OpenGame(a, u, q, o);
                case Progress: case Mistake: case LoseTurn: case Skip: case Swap: return Turn(a, u, q, o);
                case Decline: return DeclineGame(u, q, o);
                case GameList: return ListGames(u, o);
                case CompList: return ListCompleted(u, o);
                case FindFrnd: return FindFriends(u, q, o);
                case AddFrnd: AddFriend(u, q, o); break;
                case RemFrnd:
                    u.Friends.Remove(q.L("fID"));
                    Friends(u, o);
                    return End(o, u, "NOTHINGFRIENDLIST");
                case Rename:
                    string nn = q.S("nn").Trim();
                    if (nn.Length > 0) u.Name = nn.Length > 16 ? nn[..16] : nn;
                    o.T("UNAME", u.Name);
                    break;
                case SetDoll:
                    int d = q.I("doll");
                    if (d >= 0 && d < 60 && u.Dolls[d] != '0') u.Doll = d;
                    o.T("CDoll", u.Doll);
                    return End(o, u, "NOTHINGDOLL");
                case PDoll:
                    BuyDoll(u, q);
                    o.T("Dolls", u.Dolls).T("DTok", u.DollTokens);
                    return End(o, u, "NOTHINGDOLL");
                case SPC:
                    if (q.Has("AC")) u.Acch = 1;
                    else if (q.Has("NC")) u.Acch = 0;
                    else if (q.Has("NOADS")) u.NoAds = 1;
                    else if (q.Has("UNLT")) u.Unlt = 1;
                    else if (q.Has("BADPUR")) u.BadPurchases.Add(q.S("BADPUR"));
                    else return End(o, u, "LOGOUT");
                    o.T("ACCH", u.Acch).T("NOADS", u.NoAds);
                    Wallet(u, o);
                    break;
                case Feed: Feedback.Add((u.Id, q.S("msg"))); break;
                case ALink:
                    if (Achvs.ContainsKey(q.I("achv"))) Award(u, q.I("achv"));
                    break;
                case FBrep: u.Shares++; break;
                case FBadd: return LinkFacebook(u, q, o);
                case Code: SubmitCode(u, q, o); break;
                case PCred:
                    u.Coins += Sale != 0 ? q.I("amount") * 3 / 2 : q.I("amount");
                    Wallet(u, o);
                    break;
                case PTok:
                    u.Tokens += q.I("amount");
                    Wallet(u, o);
                    break;
                case RegPush:
                    u.PushId = q.S("PID");
                    u.Pushes.Add(new[] { "pushready", "1" });
                    break;
            }
            return End(o, u, "NOTHING");
        }
    }

    string End(Reply o, User u, string state)
    {
        if (u != null)
        {
            foreach (var p in u.Pushes) o.T("WSCOM", p[0]).T("WSDATA", p[1]);
            u.Pushes.Clear();
            if (state == "MAINMENU" && u.AchvWaiting.Count > 0)
            {
                var a = Achvs[u.AchvWaiting.Dequeue()];
                // Credited after the wallet went out: the game slides these coins onto it.
                u.Coins += a.Coins;
                o.T("Achv0", a.Title).T("Achv1", a.Text).T("Achv2", a.Coins).T("Achv3", a.Share).T("Achv4", 1);
            }
        }
        o.T("STATE", state);
        if (state == "PLAY") o.T("Pass", 0);
        return o.T("DATAOK", 1).ToString();
    }

    User UserOf(long id) => Users.Find(x => x.Id == id);

    User NewUser(int loginType)
    {
        long id = ++lastUser;
        var u = new User
        {
            Id = id, Name = "Player" + id, LoginType = loginType,
            Lid = (loginType == 2 ? "FB" : "RM") + id,
            Lp = Convert.ToHexString(Guid.NewGuid().ToByteArray())[..12]
        };
        Users.Add(u);
        return u;
    }

    string Login(int a, Req q, Reply o)
    {
        User u;
        bool fresh = false;
        if (a == 2000)
        {
            u = Users.Find(x => !x.Bot && x.Lid == q.S("LID"));
            if (u == null || u.Lp != q.S("LP")) return End(o, null, "NOTHINGBADLOGIN");
        }
        else if (a == 2001)
        {
            u = Users.Find(x => x.DeviceId == q.S("DID"));
            if (u != null && u.DevicePassword != q.S("DP")) return End(o, null, "NOTHINGBADLOGIN");
            if (u == null)
            {
                u = NewUser(1);
                u.DeviceId = q.S("DID");
                u.DevicePassword = q.S("DP");
                fresh = true;
            }
        }
        else
        {
            u = Users.Find(x => x.FbId == q.S("FBID"));
            if (u?.FbPassword != null && u.FbPassword != q.S("FP")) return End(o, null, "NOTHINGBADLOGIN");
            if (u == null)
            {
                u = NewUser(2);
                u.FbId = q.S("FBID");
            }
            if (u.FbPassword == null)
            {
                fresh = true;
                u.FbPassword = q.S("FP");
                if (q.S("UN") != "") u.Name = q.S("UN");
            }
            u.LoginType = 2;
        }
        if (q.S("PID") != "") u.PushId = q.S("PID");
        Session(u, o);
        bool old = q.I("VER") < MinVersion;
        if (fresh && Welcome && !old) o.T("SpecialTitle", "Welcome!").T("SpecialMsg", "Welcome, " + u.Name + "! Here are " + u.Tokens + " game tokens and " + u.Coins + " coins to start you off.");
        if (old) o.T("ForceTitle", "Update Needed").T("ForceMsg", "This version of the game is too old. Please update it to keep playing.");
        return End(o, u, "MAINMENU");
    }

    void Session(User u, Reply o)
    {
        o.T("UID", u.Id).T("dbID", u.Id).T("UNAME", u.Name).T("LID", u.Lid).T("LP", u.Lp).T("LIU", u.LoginType)
            .T("CDoll", u.Doll).T("Dolls", u.Dolls).T("DTok", u.DollTokens).T("SALE", Sale).T("PAS", Pas)
            .T("ACCH", u.Acch).T("NOADS", u.NoAds);
        Wallet(u, o);
        foreach (var (tag, code) in Links) o.T(tag, code);
        o.T("CatListReset", "");
        foreach (var c in Categories) o.T("CL0", c.List).T("CL1", 999).T("CL2", c.Id).T("CL3", c.Name).T("CLN", "");
        foreach (var l in lists) o.T("CL0", l.Parent).T("CL1", l.Id).T("CL2", 0).T("CL3", l.Name).T("CLN", "");
        o.T("CatBackReset", "");
        for (int i = 0; i <= lists.Count; i++) o.T("CB", i == 0 ? 999 : lists.Find(l => l.Id == i).Parent).T("CBN", "");
        Friends(u, o);
        o.T("GameReady", Ready(u));
    }

    void Wallet(User u, Reply o)
    {
        if (u.Tokens == 0 && u.Unlt == 0 && u.TokenDue <= DateTime.UtcNow)
        {
            u.Tokens = 1;
            o.T("TokenAlert", 1);
            u.Pushes.Add(new[] { "gametoken", "1" });
        }
        o.T("Coins", u.Coins).T("Swaps", u.Swaps).T("Skips", u.Skips).T("Tokens", u.Tokens).T("UNLT", u.Unlt);
        if (u.Tokens > 0 || u.Unlt != 0) u.TokenDue = null;
        else u.TokenDue ??= DateTime.UtcNow + TokenWait;
        o.T("TokenTime", u.TokenDue == null ? 0 : (long)(u.TokenDue.Value - DateTime.UtcNow).TotalMilliseconds);
    }

    void Friends(User u, Reply o)
    {
        o.T("ResetFrnd", "");
        foreach (var f in u.Friends.Select(UserOf)) o.T("FID", f.Id).T("FN", f.Name).T("FD", f.Doll).T("NF", "");
    }

    long Ready(User u) => Games.Find(g => !g.Finished && g.Players[g.Turn] == u.Id)?.Id ?? 0;

    string Menu(User u, Reply o)
    {
        Wallet(u, o);
        o.T("GameReady", Ready(u));
        return End(o, u, "MAINMENU");
    }

    void Alert(Reply o, string title, string msg, int coins = 0) =>
        o.T("AlertT", title).T("AlertM", msg).T("AlertC", coins).T("AlertB", "Done");

    void Award(User u, int id)
    {
        if (u.Achievements.Contains(id)) return;
        u.Achievements.Add(id);
        u.AchvWaiting.Enqueue(id);
    }

    bool Pay(User u, Req q)
    {
        if (u.Unlt != 0 || q.I("SUB") != 0) return true;
        if (u.Tokens <= 0) return false;
        u.Tokens--;
        return true;
    }

    string StartGame(int a, User u, Req q, Reply o)
    {
        Category cat = Categories.Find(c => c.Id == q.I("CAT"));
        User opp = a == RndSt ? Bot : a == FBSt ? FacebookUser(q) : UserOf(q.L("opp"));
        if (cat == null || opp == null || opp == u) return End(o, u, "NOTHINGBADGAME");
        if (!Pay(u, q)) return End(o, u, "NOTHINGNOTOKENS");
        var g = new Game { Id = ++lastGame, Cat = cat, WinPins = q.I("PINS") == 5 ? 5 : 9 };
        g.Players[0] = u.Id;
        g.Players[1] = opp.Id;
        g.Accepted[0] = true;
        g.Accepted[1] = opp.Bot;
        g.Order = Enumerable.Range(0, cat.Questions.Count).OrderBy(_ => rng.Next()).ToArray();
        NewBoard(g);
        Games.Add(g);
        if (!opp.Bot) opp.Pushes.Add(new[] { "challenge", u.Name + " has challenged you to a game of " + cat.Name });
        return Play(u, g, o);
    }

    User FacebookUser(Req q)
    {
        string id = q.S("opp");
        if (id == "") return null;
        User f = Users.Find(x => x.FbId == id);
        if (f != null) return f;
        f = NewUser(2);
        f.FbId = id;
        if (q.S("oppname") != "") f.Name = q.S("oppname");
        return f;
    }

    void NewBoard(Game g)
    {
        for (int i = 0; i < 25; i++)
            g.Spots[i] = new Spot { Status = 1 + rng.Next(10), Type = SpotTypes[rng.Next(SpotTypes.Length)], Q = NextQuestion(g) };
    }

    Question NextQuestion(Game g) => g.Cat.Questions[g.Order[g.Next++ % g.Order.Length]];

    void Board(Game g, Reply o)
    {
        o.T("ResetBoard", "").T("WinPins", g.WinPins);
        foreach (var s in g.Spots)
        {
            o.T("SS", s.Status);
            if (s.Status > 0)
            {
                o.T("ST", s.Type).T("SQ", s.Q.Q).T("SA", s.Q.A);
                foreach (var w in s.Q.W) o.T("SW", w);
            }
            o.T("NS", "");
        }
        o.T("New", g.Board == 0 ? 1 : 0);
    }

    // A skip's report has no YST: its reply leaves the spirit card as the device holds it.
    string Play(User u, Game g, Reply o, bool spirit = true)
    {
        u.Current = g.Id;
        int me = g.Of(u.Id), op = 1 - me;
        User opp = UserOf(g.Players[op]);
        Wallet(u, o);
        o.T("GID", g.Id).T("Cat", g.Cat.Name).T("OppName", opp.Name).T("OppDoll", opp.Doll).T("YouDoll", u.Doll);
        Board(g, o);
        o.T("YouPins", g.PinCount(me)).T("OppPins", g.PinCount(op)).T("YouIDs", g.Ids[me]).T("OppIDs", g.Ids[op])
            .T("YouLocs", g.Locs[me]).T("OppLocs", g.Locs[op]).T("UnpackPins", "");
        if (spirit) o.T("YST", g.Yst[me]);
        o.T("YouXT", g.Buffs[me, 0]).T("YouLT", g.Buffs[me, 1]).T("YouMA", g.Buffs[me, 2]).T("YouLA", g.Buffs[me, 3]);
        return End(o, u, "PLAY");
    }

    string OpenGame(int a, User u, Req q, Reply o)
    {
        Game g = Games.Find(x => x.Id == q.L("gid") && !x.Finished && x.Of(u.Id) >= 0);
        if (g == null) return End(o, u, a == GRLink ? "NOTHINGNOGAME" : "NOTHINGBADGAME");
        int me = g.Of(u.Id);
        if (g.Turn != me) return End(o, u, "NOTHINGNOTREADY");
        if (!g.Accepted[me])
        {
            if (a == GRLink)
            {
                o.T("AC1", g.Id).T("AC2", UserOf(g.Players[1 - me]).Name).T("AC3", g.Cat.Name).T("AC4", GLink).T("AC5", g.Id);
                return End(o, u, "NOTHINGACCEPTCHALLENGE");
            }
            if (!Pay(u, q)) return End(o, u, "NOTHINGNOTOKENS");
            g.Accepted[me] = true;
        }
        return Play(u, g, o);
    }

    string Turn(int a, User u, Req q, Reply o)
    {
        Game g = Games.Find(x => x.Id == u.Current);
        if (g == null || g.Finished || g.Players[g.Turn] != u.Id) return End(o, u, "NOTHINGNOGAME");
        int me = g.Turn, op = 1 - me;
        Spot s = g.Spots[Math.Clamp(q.I("spot"), 0, 24)];
        u.Coins = Math.Max(0, u.Coins - q.I("cu"));
        if (a == Swap)
        {
            u.Swaps = Math.Max(0, u.Swaps - 1);
            s.Q = NextQuestion(g);
            if (s.Type == 1) s.Type = 0;
            Wallet(u, o);
            Board(g, o);
            return End(o, u, "SWAP");
        }
        s.Status = 0;
        if (a == Skip)
        {
            u.Skips = Math.Max(0, u.Skips - 1);
            NextBoard(g);
            return Play(u, g, o, false);
        }
        int before = g.PinCount(op);
        g.Ids[me] = q.S("YI");
        g.Locs[me] = q.S("YL");
        g.Ids[op] = q.S("OI");
        g.Locs[op] = q.S("OL");
        g.Yst[me] = q.I("YST");
        u.Pins += Math.Max(0, g.PinCount(op) - before);
        for (int i = 0; i < 4; i++) if (g.Buffs[me, i] > 0) g.Buffs[me, i]--;
        if (a == Progress)
        {
            u.Correct++;
            switch (s.Type)
            {
                case 3: u.Coins++; break;
                case 11: u.Coins += 5; break;
                case 5: u.Swaps++; break;
                case 6: u.Skips++; break;
                case 17: u.Tokens++; break;
                case 8: g.Buffs[me, 0] = 3; break;
                case 9: g.Buffs[op, 1] = 3; break;
                case 14: g.Buffs[me, 3] = 3; break;
                case 15: g.Buffs[op, 2] = 3; break;
            }
            if (g.PinCount(op) >= g.WinPins) return Finish(g, me, u, o);
            NextBoard(g);
            return Play(u, g, o);
        }
        if (a == Mistake)
        {
            u.Wrong++;
            if (s.Type == 14) g.Buffs[op, 3] = 3;
            if (s.Type == 15) g.Buffs[me, 2] = 3;
        }
        if (g.PinCount(me) >= g.WinPins) return Finish(g, op, u, o);
        NextBoard(g);
        PassTurn(g);
        if (UserOf(g.Players[op]).Bot)
        {
            BotTurn(g);
            if (g.PinCount(me) >= g.WinPins) return Finish(g, op, u, o);
            PassTurn(g);
        }
        return Menu(u, o);
    }

    void NextBoard(Game g)
    {
        if (g.Spots.Any(s => s.Status > 0)) return;
        g.Board++;
        NewBoard(g);
    }

    void PassTurn(Game g)
    {
        g.Moves[g.Turn]++;
        g.Turn = 1 - g.Turn;
        User next = UserOf(g.Players[g.Turn]);
        if (!next.Bot) next.Pushes.Add(new[] { "gameready", g.Id.ToString() });
    }

    void BotTurn(Game g)
    {
        var live = g.Spots.Where(s => s.Status > 0).ToList();
        Spot s = live[rng.Next(live.Count)];
        s.Status = 0;
        int hits = rng.NextDouble() >= BotSkill ? 0 : s.Type == 12 ? 2 : s.Type == 2 || s.Type == 4 ? 1 : 0;
        int h = 1 - g.Turn;
        for (int i = 0; i < hits; i++)
        {
            bool none = g.PinCount(h) == 0;
            g.Ids[h] = (none ? "" : g.Ids[h]) + "1";
            g.Locs[h] = (none ? "" : g.Locs[h]) + (60 + rng.Next(136)) + "," + (80 + rng.Next(350)) + ",";
        }
        NextBoard(g);
    }

    string Finish(Game g, int w, User u, Reply o)
    {
        g.Finished = true;
        g.Winner = g.Players[w];
        User win = UserOf(g.Players[w]), lose = UserOf(g.Players[1 - w]);
        win.Wins++;
        lose.Losses++;
        if (!win.Bot) Award(win, 1);
        User other = u == win ? lose : win;
        if (!other.Bot)
            other.Pushes.Add(other == win ? new[] { "winner", "You defeated " + lose.Name + " in " + g.Cat.Name }
                : new[] { "defeat", win.Name + " defeated you in " + g.Cat.Name });
        int me = g.Of(u.Id);
        Wallet(u, o);
        o.T("YouPins", g.PinCount(me)).T("OppPins", g.PinCount(1 - me));
        return End(o, u, u == win ? "WINNER" : "LOSER");
    }

    string DeclineGame(User u, Req q, Reply o)
    {
        Game g = Games.Find(x => x.Id == q.L("gid") && !x.Finished && x.Of(u.Id) >= 0);
        if (g != null)
        {
            g.Finished = true;
            User other = UserOf(g.Players[1 - g.Of(u.Id)]);
            if (!other.Bot) other.Pushes.Add(new[] { "popup", u.Name + " declined your game of " + g.Cat.Name });
        }
        return Menu(u, o);
    }

    string ListGames(User u, Reply o)
    {
        o.T("GameListReset", "");
        foreach (var g in Games.Where(g => !g.Finished && g.Of(u.Id) >= 0).Take(30))
        {
            int me = g.Of(u.Id);
            o.T("GON", UserOf(g.Players[1 - me]).Name).T("GPins1", g.PinCount(me)).T("GPins2", g.PinCount(1 - me))
                .T("GID1", g.Players[0]).T("GID2", g.Players[1]).T("GIDG", g.Id).T("GCat", g.Cat.Name).T("GName", g.Cat.Name)
                .T("GLink", GLink).T("GTC", g.Moves[me] + 1).T("CHA", g.Accepted[me] ? 1 : 0).T("GReady", g.Turn == me ? 1 : 0)
                .T("GLN", "");
        }
        return End(o, u, "ACTIVEGAMESMENU");
    }

    string ListCompleted(User u, Reply o)
    {
        o.T("CompListReset", "");
        foreach (var g in Games.Where(g => g.Winner != 0 && g.Of(u.Id) >= 0).Reverse().Take(30))
            o.T("CGID1", g.Players[0]).T("CGID2", g.Players[1]).T("CGN1", UserOf(g.Players[0]).Name)
                .T("CGN2", UserOf(g.Players[1]).Name).T("CGP1", g.PinCount(0)).T("CGP2", g.PinCount(1))
                .T("CGC", g.Cat.Name).T("CGW", g.Winner).T("CGLN", "");
        return End(o, u, "COMPGAMESMENU");
    }

    string FindFriends(User u, Req q, Reply o)
    {
        o.T("FindListReset", "");
        foreach (var f in Users.Where(x => !x.Bot && x.Name.Contains(q.S("find"), StringComparison.OrdinalIgnoreCase)).Take(50))
            o.T("FindName", f.Name).T("FindID", f.Id).T("FindDoll", f.Doll).T("FindListNext", "");
        return End(o, u, "FINDMENU");
    }

    void AddFriend(User u, Req q, Reply o)
    {
        User f = UserOf(q.L("fID"));
        if (f == null || f == u) Alert(o, "Friends", "That player could not be found.");
        else if (u.Friends.Contains(f.Id)) Alert(o, "Friends", f.Name + " is already your friend.");
        else if (u.Friends.Count >= 50) Alert(o, "Friends", "Your friend list is full.");
        else
        {
            u.Friends.Add(f.Id);
            if (!f.Bot) f.Pushes.Add(new[] { "popup", u.Name + " added you as a friend" });
            Alert(o, "Friends", f.Name + " is now your friend.");
        }
        Friends(u, o);
    }

    void BuyDoll(User u, Req q)
    {
        int d = q.I("Doll");
        if (d < 0 || d >= 60 || u.Dolls[d] != '0') return;
        if (q.I("TOKEN") == 1)
        {
            if (u.DollTokens <= 0) return;
            u.DollTokens--;
        }
        u.Dolls = u.Dolls[..d] + "1" + u.Dolls[(d + 1)..];
    }

    string LinkFacebook(User u, Req q, Reply o)
    {
        User f = Users.Find(x => x.FbId == q.S("FBID"));
        if (f != null && f != u && f.FbPassword == null)
        {
            foreach (var g in Games.Where(g => g.Of(f.Id) >= 0)) g.Players[g.Of(f.Id)] = u.Id;
            foreach (var x in Users) x.Friends = x.Friends.Select(i => i == f.Id ? u.Id : i).ToList();
            Users.Remove(f);
            f = null;
        }
        if (f != null && f != u) Alert(o, "Facebook", "That Facebook account is already linked to another player.");
        else
        {
            u.FbId = q.S("FBID");
            u.FbPassword = q.S("FP");
        }
        Session(u, o);
        return End(o, u, "MAINMENU");
    }

    void SubmitCode(User u, Req q, Reply o)
    {
        string code = new string(q.S("code").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        string msg;
        int coins = 0;
        if (!Codes.TryGetValue(code, out var gift)) msg = "That code is not valid.";
        else if (u.CodesUsed.Contains(code)) msg = "You have already used this code.";
        else
        {
            u.CodesUsed.Add(code);
            coins = gift.Coins;
            u.Tokens += gift.Tokens;
            msg = gift.Tokens > 0 ? "You received " + gift.Tokens + " game tokens!" : "You received " + gift.Coins + " coins!";
        }
        // The wallet goes out before the gift's coins: the client adds the alert's coins as they slide in.
        Wallet(u, o);
        u.Coins += coins;
        Alert(o, "Game Code", msg, coins);
    }
}
