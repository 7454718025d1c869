/*
 * Tests how server messages reach the player: alerts, the welcome and update-needed panels, the
 * closed-server state, queued pushes and the token reminder. Each test runs the game through
 * Player and compares what the screen shows with the server's User record. Run starts a fresh
 * server on Player's port, hands it to the test and stops it even when an assertion throws. Ping
 * zeroes the game's ping timer so the main menu sends another request. Each test ends by checking
 * that the game wrote nothing to stderr.
 */
using GameServer;
using UnityEngine;
using Xunit;

// Server messages, pushes over the websocket, push registration and the token reminder.
public class MessageTests
{
    // The main menu's ping interval has passed: it asks the server again.
    static void Ping(Player p, Server server)
    {
        // Counting requests first lets the wait below tell a new request from earlier ones; the
        // wait also needs the main menu state, so the game is back from networking before the test
        // goes on.
        int sent = server.Requests.Count;
        p.Game.pingtimer = 0;
        Assert.True(p.Until(() => server.Requests.Count > sent && p.Game.gamestate == maingame.gamestatemainmenu));
        p.Frames(5);
    }

    static List<Shown> Fields(Player p, int count)
    {
        // Waits for exactly count fields, so a panel that is still building is not read;
        // Player.Screen() shows what was on screen if the wait fails.
        Assert.True(p.Until(() => Engine.Showing().Count(s => s.Kind == "field") == count), Player.Screen());
        return Engine.Showing().Where(s => s.Kind == "field").ToList();
    }

    /// <summary>
    /// Looks the server's record up by the device id the Player was created with.
    /// </summary>
    static User UserOf(Server server, Player p) => server.Users.Find(u => u.DeviceId == p.Device);

    static void Run(Action<Server> test)
    {
        Server server = Player.Server();
        // finally stops the server after a failed assertion too, so the next test can start its
        // own on the same static port.
        try { test(server); }
        finally { server.Stop(); }
    }

    [Fact]
    public void AlertShowsItsCoinsAndClosesOnTap() => Run(server =>
    {
        Player p = new Player();
        p.SignUp();
        p.MenuLink("store");
        p.Tap("   Game Code");
        // The code goes in four parts; each field is tapped before typing so the text lands in
        // that field.
        string[] code = { "HELLO", "WORLD", "COINS", "00001" };
        List<Shown> fields = Fields(p, 4);
        for (int i = 0; i < 4; i++)
        {
            Engine.Tap(fields[i].X, fields[i].Y);
            Engine.Type(code[i]);
            p.Frames(2);
        }
        p.Tap("Submit");
        p.Expect("You received 100");
        // The coins slide into the wallet, which ends at the server's total.
        Assert.True(p.Until(() => p.Game.coinslidecount == 0 && p.Find("200") != null), Player.Screen());
        p.Frames(60);
        Assert.Equal(200, p.Game.coins);
        Assert.Equal(200, UserOf(server, p).Coins);
        p.CloseAlert();
        Assert.False(p.Shows("You received"));
        Assert.Equal("", p.Errors);
    });

    [Fact]
    public void WelcomeMessageShowsOnce() => Run(server =>
    {
        Player p = new Player();
        p.Tap("taldavio_1920");
        p.Tap("login_new");
        p.Expect("Welcome, Player");
        p.Tap("Done");
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        // A second server reply must not bring the welcome back, so infostatus stays 0.
        Ping(p, server);
        Assert.Equal(0, p.Game.infostatus);
        Assert.False(p.Shows("Welcome"));
        Assert.Equal("", p.Errors);
    });

    [Fact]
    public void OldVersionGetsForcedMessageWithOnlyExit() => Run(server =>
    {
        // The minimum is set above the game's version, so the login reply is the forced update
        // message.
        server.MinVersion = 200;
        Player p = new Player();
        p.Tap("taldavio_1920");
        p.Tap("login_new");
        p.Expect("Update Needed");
        Assert.False(p.Shows("Welcome"));
        // There is no Done button: EXIT, which sets Engine.Quit, is the only way out.
        Assert.Null(p.Find("Done"));
        p.Tap("EXIT");
        Assert.True(Engine.Quit);
        Assert.Equal("", p.Errors);
    });

    [Fact]
    public void ClosedServerOpensGameClosedPanel() => Run(server =>
    {
        Player p = new Player();
        p.SignUp();
        // The server is closed after sign-up, so the next request, from the stats link, is the
        // first to meet it.
        server.Closed = true;
        p.MenuLink("stats");
        p.ExpectState(maingame.gamestategameclosed);
        p.Expect("OFFLINE");
        p.Tap("Done");
        p.ExpectState(maingame.gamestatesplashscreen);
        Assert.Equal("", p.Errors);
    });

    [Fact]
    public void FriendAddedPushShowsOnTheFriendsDevice() => Run(server =>
    {
        Player b = new Player();
        b.SignUp();
        string name = b.Game.gamedata.UserName;
        Player a = new Player();
        a.SignUp();
        a.MenuLink("play");
        a.Tap("Find Friends");
        a.Type(name);
        a.Tap("Find");
        a.Tap(name + "\nAdd Friend");
        a.Expect(name + " is now");
        a.CloseAlert();

        // The friend's next reply carries the push: its popup shows at once.
        b = new Player(b.Device);
        b.Tap("taldavio_1920");
        b.Expect(a.Game.gamedata.UserName + " added");
        Assert.Equal("Push", b.Game.alerttitle);
        b.CloseAlert();
        Assert.Equal("", b.Errors);
    });

    [Fact]
    public void GameAlertsAndReadyPlaqueWaitForTheMainMenu() => Run(server =>
    {
        Player p = new Player();
        p.SignUp();
        // Both pushes are queued straight on the user record; the stats link's request delivers
        // them.
        UserOf(server, p).Pushes.Add(new[] { "winner", "You defeated Mystic Bot" });
        UserOf(server, p).Pushes.Add(new[] { "gameready", "5" });
        p.MenuLink("stats");
        p.ExpectState(maingame.gamestatestats);
        p.Frames(30);
        // On the stats screen the ready count of 5 is already taken, but the winner alert waits
        // with alertstatus 0 until Done goes back to the main menu.
        Assert.Equal(5, p.Game.gamesready);
        Assert.Equal(0, p.Game.alertstatus);
        p.Tap("Done");
        p.Expect("Winner");
        Assert.Equal("You defeated Mystic Bot", p.Game.alertmessage);
        Assert.True(p.Until(() => p.Find("gameready").X > 0));
        Assert.Equal("", p.Errors);
    });

    [Fact]
    public void PushIdRegistersAndTokenReminderBringsTheToken() => Run(server =>
    {
        Player p = new Player();
        p.SignUp();
        User u = UserOf(server, p);
        // The first request the server saw, the sign-up, already carries the push id built from
        // the device id.
        Assert.Contains("\"PID\":\"push-" + p.Device + "\"", server.Requests[0]);
        Assert.True(p.Until(() => server.Requests.Any(r => r.Contains("\"action\":" + Server.RegPush))));
        Assert.Equal("push-" + p.Device, u.PushId);
        Assert.Equal(p.Game.pingintervalslow, p.Game.pinginterval);

        // Out of tokens, the next one due 9 s ago: the reminder, set for 10 s after that, comes in
        // a second, and its gametoken makes the main menu ask the server, which hands it out.
        u.Tokens = 0;
        server.TokenWait = TimeSpan.FromSeconds(-9);
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        Ping(p, server);
        p.Expect("You earned a new");
        // The stopwatch shows the reminder waited out its remaining second instead of coming in
        // the same reply.
        Assert.True(clock.ElapsedMilliseconds >= 1000);
        Assert.Equal(1, p.Game.tokens);
        // Still one registration: the reminder and the pings did not register again.
        Assert.Equal(1, server.Requests.Count(r => r.Contains("\"action\":" + Server.RegPush)));
        Assert.Equal("", p.Errors);
    });
}
