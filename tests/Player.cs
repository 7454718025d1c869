using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives one player's game as the example does: the scene's object with liveweb off, the engine's
// player loop, taps at the points that the screen shows. Each player has its own save folder and
// device id; a new player ends the previous one's scene. The game server's port is this run's own,
// so that runs side by side don't meet.
public class Player
{
    public static readonly int Port = FreePort();

    public readonly maingame Game;
    public readonly string Device;
    readonly StringWriter errors = new StringWriter();

    public Player(string device = null)
    {
        Device = device ?? Guid.NewGuid().ToString("N");
        Engine.Clear();
        Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "maingame-tests", Device);
        Engine.DeviceId = Device;
        Console.SetError(errors);
        Game = new GameObject("maingame").AddComponent<maingame>();
        Game.liveweb = false;
        Frames(30);
        Game.gameurlWS = Game.gameurlWS.Replace(":8080/", ":" + Port + "/");
    }

    public static GameServer.Server Server()
    {
        GameServer.Server server = new GameServer.Server(Port);
        server.Start();
        return server;
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // Runs frames (game time at the engine's fixed step, as fast as they go) until the condition
    // holds or the wall-clock seconds are up.
    public bool Until(Func<bool> condition, float seconds = 10)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Engine.Frame();
            Thread.Sleep(1);
        }
        return true;
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public Shown Find(string text) => Engine.Showing().LastOrDefault(s => s.Text == text);

    public bool Shows(string text) => Engine.Showing().Any(s => s.Text != null && s.Text.Contains(text));

    // Waits for the thing to show and settle, and for no request to be running (the game takes
    // no taps then, but for the network error dialog's), then taps on it.
    public void Tap(string text)
    {
        Assert.True(Until(() => Find(text) != null), "not on screen: " + text + "\n" + Screen());
        Frames(60);
        Assert.True(Until(() => Game.gamestate != maingame.gamestatenetworking || Game.netalertstatus != 0));
        Shown s = Find(text);
        Engine.Tap(s.X, s.Y);
        Frames(5);
    }

    public void Expect(string text, float seconds = 10)
    {
        Assert.True(Until(() => Shows(text), seconds), "not on screen: " + text + "\n" + Screen());
    }

    public void ExpectState(int state, float seconds = 10)
    {
        Assert.True(Until(() => Game.gamestate == state, seconds), "gamestate " + Game.gamestate + ", not " + state + "\n" + Screen());
    }

    // Taps the text field shown and types into it.
    public void Type(string text)
    {
        Assert.True(Until(() => Engine.Showing().Any(s => s.Kind == "field")), Screen());
        Frames(60);
        Shown f = Engine.Showing().Last(s => s.Kind == "field");
        Engine.Tap(f.X, f.Y);
        Engine.Type(text);
        Frames(3);
    }

    // Taps the open alert's button (a list under it may show a button of the same name).
    public void CloseAlert()
    {
        Frames(60);
        Shown b = Engine.Showing().First(s => s.Text == Game.alertbutton);
        Engine.Tap(b.X, b.Y);
        Assert.True(Until(() => Game.alertstatus == 0));
    }

    // A new device player: title, splash, the new-player button, then the main menu with the
    // server's welcome panel closed.
    public void SignUp()
    {
        Tap("taldavio_1920");
        Tap("login_new");
        ExpectState(maingame.gamestatemainmenu);
        Tap("Done");
        Assert.True(Until(() => Game.infostatus == 0));
    }

    // Taps a main menu link (options, play, dolls, store, stats, rename): a hot spot of the
    // menu's foreground art, which hangs from its top centre.
    public void MenuLink(string link)
    {
        Frames(60);
        Assert.True(Until(() => Game.gamestate != maingame.gamestatenetworking));
        Shown fg = Find("splashscreen_foreground");
        float x = (Field(link + "xloc1") + Field(link + "xloc2")) / 2 - 960;
        float y = (Field(link + "yloc1") + Field(link + "yloc2")) / 2;
        Engine.Tap(fg.X + x, fg.Y - fg.H / 2 + y);
        Frames(5);
    }

    float Field(string name) => (float)typeof(maingame).GetField(name).GetValue(Game);

    public static string Screen() => string.Join("\n", Engine.Showing());

    // What the game wrote to stderr: the engine logs each exception thrown in its code there.
    public string Errors => errors.ToString();
}
