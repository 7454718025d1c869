using GameServer;
using Xunit;

// Game lists, challenges, the game-ready plaque, stats and completed games, friends.
public class ListTests
{
    static Player SignUp(Server s, out User u)
    {
        Player p = new Player();
        p.SignUp();
        u = s.Users.Last();
        return p;
    }

    // A player on another device, known to the server only.
    static User Rival(Server s, string name = "Rival")
    {
        User r = new User { Id = 5000 + s.Users.Count, Name = name, Lid = name, Lp = name };
        s.Users.Add(r);
        return r;
    }

    // One player starts a game against the other, as that player's device would ask the server;
    // the challenge's push is left out.
    static Game Start(Server s, User from, User to, int cat = 1)
    {
        s.Handle("{\"action\":" + Server.FrndSt + ",\"LID\":\"" + from.Lid + "\",\"LP\":\"" + from.Lp + "\",\"CAT\":" + cat + ",\"PINS\":9,\"opp\":" + to.Id + "}");
        to.Pushes.Clear();
        return s.Games.Last();
    }

    static Game Finished(Game g, long winner, string ids0, string ids1)
    {
        (g.Finished, g.Winner, g.Ids, g.Locs) = (true, winner, new[] { ids0, ids1 }, new[] { "1,1,", "1,1," });
        return g;
    }

    static void Sent(Server s, int action, string field) => Assert.Contains("\"action\":" + action + ",", s.Requests.Last(r => r.Contains(field)));

    [Fact]
    public void ActiveGamesListInfoFriendAndPlay()
    {
        using Server s = Player.Server();
        Player p = SignUp(s, out User u);
        User r = Rival(s);
        Game mine = Start(s, u, r);
        (mine.Ids[0], mine.Locs[0], mine.Moves[0]) = ("1", "70,150,", 2);
        Start(s, r, u, 2);
        p.MenuLink("play");
        p.Tap("Active Games");
        p.Expect("Ready to Play\nRival\nGeneral Knowledge");

        // Not the player's turn: the info has no Play; Friend adds the opponent; Done closes.
        p.Tap("Waiting for\nRival\nScience & Nature");
        p.Expect("Game Info");
        Assert.Null(p.Find("Play"));
        p.Tap("Friend");
        p.Expect("Rival is now your\nfriend.");
        p.CloseAlert();
        Assert.Equal(new[] { r.Id }, u.Friends);
        p.Tap("Done");
        Assert.True(p.Until(() => p.Game.infostatus == 0));

        p.Tap("Ready to Play\nRival\nGeneral Knowledge");
        p.Expect(u.Name + " ( 1 pins )\nVS\nRival ( 0 pins )\n\nGeneral Knowledge");
        p.Tap("Play");
        PlayTests.OnBoard(p);
        Assert.NotNull(p.Find("Rival"));
        Sent(s, Server.GLink, "\"gid\":" + mine.Id);
        Assert.Equal("", p.Errors);
    }

    // Two devices: a challenges b and loses the turn; b's game-ready plaque asks Accept or
    // Decline (the server's NOTHINGACCEPTCHALLENGE) and Accept opens the board. a's plaque stays
    // away while no game waits for a.
    [Fact]
    public void GameReadyPlaqueOpensTheChallenge()
    {
        using Server s = Player.Server();
        Player b = SignUp(s, out User ub);
        Player a = SignUp(s, out User ua);
        ua.Friends.Add(ub.Id);
        a = PlayTests.Login(a.Device);
        a.MenuLink("play");
        a.Tap("Challenge Friend");
        a.Tap(ub.Name);
        a.Tap("General Knowledge");
        a.Tap("Long Game\n9 Pins");
        PlayTests.OnBoard(a);
        PlayTests.Spot(a, 0);
        PlayTests.Answer(a, false);
        PlayTests.ToMenu(a);
        a.Frames(60);
        Assert.True(a.Find("gameready").X < 0);

        b = PlayTests.Login(b.Device);
        b.Expect("has\nchallenged you");
        b.CloseAlert();
        Assert.True(b.Until(() => b.Find("gameready").X > 0));
        b.Tap("gameready");
        b.Expect(ua.Name + " has challenged\nyou to a game of\nGeneral Knowledge");
        b.Tap("Accept");
        PlayTests.OnBoard(b);
        Assert.NotNull(b.Find(ua.Name));
        Assert.True(s.Games[0].Accepted[1]);
        Assert.Equal("", b.Errors);
    }

    // A challenge not yet accepted asks first, from the list or from the plaque; Decline closes
    // the game for both and leaves a main menu that takes taps.
    [Fact]
    public void AcceptOrDeclineAChallenge()
    {
        using Server s = Player.Server();
        Player p = SignUp(s, out User u);
        User r = Rival(s);
        Game[] g = { Start(s, r, u), Start(s, r, u, 2), Start(s, r, u, 3) };
        foreach (Game x in g) x.Turn = 1;
        p = PlayTests.Login(p.Device);
        p.MenuLink("play");
        p.Tap("Active Games");
        p.Tap("Ready to Play\nRival\nGeneral Knowledge");
        p.Tap("Play");
        p.Expect("Do you accept the challenge?");
        p.Tap("Decline");
        PlayTests.Settle(p);
        Assert.True(g[0].Finished);

        p.Tap("gameready");
        p.Expect("Rival has challenged\nyou to a game of\nScience & Nature");
        p.Tap("Decline");
        PlayTests.Settle(p);
        Assert.True(g[1].Finished);
        p.MenuLink("play");
        p.Tap("Active Games");
        p.Tap("Ready to Play\nRival\nHistory");
        p.Tap("Play");
        p.Tap("Accept");
        PlayTests.OnBoard(p);
        Assert.True(g[2].Accepted[1]);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void StatsAndCompletedGames()
    {
        using Server s = Player.Server();
        Player p = SignUp(s, out User u);
        User r = Rival(s);
        Finished(Start(s, r, u), u.Id, "11111", "11");
        Finished(Start(s, u, r, 2), r.Id, "111", "1");
        (u.Wins, u.Losses, u.Pins, u.Correct, u.Wrong) = (3, 2, 17, 20, 7);
        p.MenuLink("stats");
        foreach (string t in new[] { "Games played: 5", "Wins: 3", "Losses: 2", "Pins Stuck In: 17", "Questions: 27", "Correct: 20", "Wrong: 7" })
            p.Expect(t);
        p.Tap("Completed Games");
        p.Expect("You lost to\nRival\n3 pins - 1 pins");
        p.Tap("You defeated\nRival\n5 pins - 2 pins");
        p.Expect("Completed Game");
        p.Tap("Friend");
        p.Expect("Rival is now your\nfriend.");
        p.CloseAlert();
        Assert.Equal(new[] { r.Id }, u.Friends);

        // Done closes the info, then the list, then the stats.
        p.Tap("Done");
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        p.Tap("Done");
        p.Expect("Wins: 3");
        p.Tap("Done");
        PlayTests.Settle(p);

        p.MenuLink("stats");
        p.Tap("Completed Games");
        p.Tap("You defeated\nRival\n5 pins - 2 pins");
        p.Tap("Play Again");
        p.Tap("General Knowledge");
        p.Tap("Long Game\n9 Pins");
        PlayTests.OnBoard(p);
        Assert.NotNull(p.Find("Rival"));
        Assert.Equal(new[] { u.Id, r.Id }, s.Games.Last().Players);
        Assert.Equal("", p.Errors);
    }

    // Without tokens a new challenge's Play and Play Again open the out-of-tokens panel; a game
    // under way plays on.
    [Fact]
    public void TokenChecksOnPlayAndPlayAgain()
    {
        using Server s = Player.Server();
        Player p = SignUp(s, out User u);
        User r = Rival(s);
        Start(s, r, u).Turn = 1;
        Start(s, u, r, 2).Moves[0] = 1;
        Finished(Start(s, u, r, 3), u.Id, "1", "1");
        u.Tokens = 0;
        p = PlayTests.Login(p.Device);
        p.MenuLink("stats");
        p.Tap("Completed Games");
        p.Tap("You defeated\nRival\n1 pins - 1 pins");
        int sent = s.Requests.Count;
        p.Tap("Play Again");
        p.Expect("Out of Tokens");
        Assert.Equal(sent, s.Requests.Count);

        p = PlayTests.Login(p.Device);
        p.MenuLink("play");
        p.Tap("Active Games");
        p.Tap("Ready to Play\nRival\nGeneral Knowledge");
        sent = s.Requests.Count;
        p.Tap("Play");
        p.Expect("Out of Tokens");
        Assert.Equal(sent, s.Requests.Count);
        p.Tap("Done");
        p.Tap("Ready to Play\nRival\nScience & Nature");
        p.Tap("Play");
        PlayTests.OnBoard(p);
        Assert.Equal("", p.Errors);
    }

    // Find Friends refuses a single letter, lists the matching players (a tap on the player's own
    // name does nothing) and adds one; Manage Friends removes it. The challenge list follows.
    [Fact]
    public void FindAddAndRemoveFriends()
    {
        using Server s = Player.Server();
        Player p = SignUp(s, out User u);
        User blake = Rival(s, "Blake");
        Rival(s, "Other");
        p.MenuLink("play");
        p.Tap("Find Friends");
        p.Type("L");
        p.Tap("Find");
        p.Frames(30);
        Assert.Equal(2, p.Game.infostatus);
        p.Type("la");
        p.Tap("Find");
        p.Expect("Blake\nAdd Friend");
        Assert.Null(p.Find("Other\nAdd Friend"));
        Sent(s, Server.FindFrnd, "\"find\":\"la\"");
        int sent = s.Requests.Count;
        p.Tap(u.Name + "\nAdd Friend");
        Assert.Equal(sent, s.Requests.Count);
        p.Tap("Blake\nAdd Friend");
        p.Expect("Blake is now your\nfriend.");
        p.CloseAlert();
        Assert.Equal(new[] { blake.Id }, u.Friends);
        p.Tap("Done");
        p.Tap("Challenge Friend");
        p.Expect("Select a Friend to Play");
        Assert.NotNull(p.Find("Blake"));
        p.Tap("Done");

        p.Tap("Manage Friends");
        p.Tap("Blake");
        p.Expect("Select a Friend to Remove");
        Assert.True(p.Until(() => p.Find("Blake") == null && u.Friends.Count == 0));
        p.Tap("Done");
        p.Tap("Challenge Friend");
        p.Expect("Select a Friend to Play");
        Assert.Null(p.Find("Blake"));
        Assert.Equal("", p.Errors);
    }
}
