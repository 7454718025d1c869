/*
 * Drives the game client through Player, which taps objects by name and waits for texts and game
 * states, against a local Server that keeps User records and the text of each request it receives.
 * Each test creates its own Server in a using declaration, so it is disposed when the test ends,
 * and most tests sign a new device up first. A new Player built with an existing device id rereads
 * that device's saved login data. That lets a test check what the client stored as well as what it
 * sent.
 */
using GameServer;
using UnityEngine;
using Xunit;

// New and returning players, the main menu, logging out and a lost connection.
public class AccessTests
{
    /// <summary>
    /// Single throws unless exactly one User has this device id, so every lookup also checks that a
    /// device never gets two accounts.
    /// </summary>
    static User Of(Server server, Player p) => server.Users.Single(u => u.DeviceId == p.Device);

    [Fact]
    public void NewPlayerOpensMainMenuAndIsSaved()
    {
        using Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        User u = Of(server, p);
        // A new device's first request is action 2001; the returning-player test expects 2000 for
        // a saved login.
        Assert.Contains("\"action\":2001", server.Requests.First());
        p.Expect(u.Name);
        // The coin count is looked up as a shown text, so an int such as 150 has to be found as
        // "150".
        Assert.NotNull(p.Find("" + u.Coins));
        Assert.Equal(u.Lid, p.Game.gamedata.LoginID);

        // A fresh Player on the same device proves the login type 1, the id and the password were
        // saved, not only held in memory.
        Player again = new Player(p.Device);
        Assert.Equal(1, again.Game.gamedata.LoginType);
        Assert.Equal(u.Lid, again.Game.gamedata.LoginID);
        Assert.Equal(u.Lp, again.Game.gamedata.LoginPassword);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void ReturningPlayerLogsInFromTitle()
    {
        using Server server = Player.Server();
        Player first = new Player();
        first.SignUp();
        User u = Of(server, first);

        Player p = new Player(first.Device);
        // Tapping the title image with a saved login goes straight to the main menu, with no
        // splash choice.
        p.Tap("taldavio_1920");
        p.ExpectState(maingame.gamestatemainmenu);
        // The request text must hold LT before LID with no gap, so this also fixes the JSON field
        // order.
        Assert.Contains("\"action\":2000,\"LT\":1,\"LID\":\"" + u.Lid + "\"", server.Requests.Last());
        p.Expect(u.Name);
        // Logging in again must not register the device a second time.
        Assert.Single(server.Users, x => x.DeviceId == p.Device);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void RefusedLoginClearsItAndShowsSplash()
    {
        // The device id is kept outside the block so it outlives the first server; the second
        // server has never seen it and refuses the login.
        string device;
        using (Server server = Player.Server())
        {
            Player first = new Player();
            first.SignUp();
            device = first.Device;
        }
        using Server other = Player.Server();
        Player p = new Player(device);
        p.Tap("taldavio_1920");
        p.ExpectState(maingame.gamestatesplashscreen);
        Assert.NotNull(p.Find("login_new"));
        // Another fresh Player reads LoginType 0, so the refused login was wiped from storage and
        // not only from the screen.
        Assert.Equal(0, new Player(device).Game.gamedata.LoginType);
    }

    [Fact]
    public void LostConnectionRetriesAndSplashPlayButtonLogsIn()
    {
        using Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        // With the server stopped, the stats request fails and the error panel must appear within
        // the wait given by the 20.
        server.Stop();
        p.MenuLink("stats");
        p.Expect("Network Error", 20);
        server.Start();
        // Retry after the restart resends the request, and this time the stats screen opens.
        p.Tap("Retry");
        p.ExpectState(maingame.gamestatestats);

        server.Stop();
        p = new Player(p.Device);
        p.Tap("taldavio_1920");
        // The same failure during the title login offers Done, which falls back to the splash
        // screen instead of retrying.
        p.Expect("Network Error", 20);
        p.Tap("Done");
        p.ExpectState(maingame.gamestatesplashscreen);
        server.Start();
        p.Tap("login_play");
        p.ExpectState(maingame.gamestatemainmenu);
        Assert.Contains("\"action\":2000", server.Requests.Last());
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void MainMenuLinksOpenTheirScreensAndComeBack()
    {
        using Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        // Each pair is a main menu link and the state it must open; Done must return to the main
        // menu every time.
        foreach ((string link, int state) in new[] { ("options", maingame.gamestateoptions), ("play", maingame.gamestateplaymenu),
            ("dolls", maingame.gamestatedollshelf), ("store", maingame.gamestatestore), ("stats", maingame.gamestatestats) })
        {
            p.MenuLink(link);
            p.ExpectState(state);
            p.Tap("Done");
            p.ExpectState(maingame.gamestatemainmenu);
            p.Frames(60);
        }
        p.MenuLink("rename");
        p.Expect("RENAME");
        p.Tap("Cancel");
        // Cancel on the rename panel closes it (infostatus back to 0) and leaves the game in the
        // main menu.
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        Assert.Equal(maingame.gamestatemainmenu, p.Game.gamestate);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void PingRefreshesTheMainMenu()
    {
        using Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        // A ping interval of 1 makes a ping come soon, so the coin change made only on the server
        // reaches the screen as 321 without a tap.
        p.Game.pinginterval = 1;
        Of(server, p).Coins = 321;
        p.Expect("321");
        Assert.Contains("\"action\":" + Server.Ping, server.Requests.Last());
        Assert.Equal(maingame.gamestatemainmenu, p.Game.gamestate);
    }

    [Fact]
    public void ExitSignReportsQuitThenTheGameQuits()
    {
        using Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        p.Tap("exitsign");
        // Until polls until the engine's quit flag is set; the last request must be the logout, so
        // it is sent before the game quits.
        Assert.True(p.Until(() => Engine.Quit));
        Assert.Contains("\"action\":" + Server.LO, server.Requests.Last());
    }

    [Fact]
    public void SplashExitAndBackKeyQuit()
    {
        // No server runs here, so the splash exit and the Escape key must quit without any
        // request.
        Player p = new Player();
        p.Tap("taldavio_1920");
        p.Tap("exitsign");
        Assert.True(Engine.Quit);

        p = new Player();
        Engine.Key(KeyCode.Escape);
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void SecondDeviceGetsItsOwnPlayer()
    {
        using Server server = Player.Server();
        Player a = new Player();
        a.SignUp();
        Player b = new Player();
        b.SignUp();
        // Two new devices get two server ids, and each device then shows only its own player's
        // name.
        Assert.NotEqual(Of(server, a).Id, Of(server, b).Id);

        a = new Player(a.Device);
        a.Tap("taldavio_1920");
        a.ExpectState(maingame.gamestatemainmenu);
        a.Expect(Of(server, a).Name);
        Assert.False(a.Shows(Of(server, b).Name));
    }
}
