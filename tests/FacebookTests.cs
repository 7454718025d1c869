using Facebook.Unity;
using GameServer;
using Xunit;

// Facebook: log in, link an account, challenge Facebook friends, invite, share.
public class FacebookTests
{
    // The stand-in's local Facebook user for the next logins.
    static void Fb(string id, string name, bool cancel = false, bool fail = false, params (string, string)[] friends)
    {
        FBSettings.UserId = id;
        FBSettings.Name = name;
        // Every call resets the email to this address, so a test that wants no email clears it
        // after calling Fb.
        FBSettings.Email = "alex@example.com";
        FBSettings.Cancel = cancel;
        FBSettings.Fail = fail;
        // Friends are id and name pairs; the challenge screen lists them by name, as "Cy" in
        // ChallengeFacebookFriend.
        FBSettings.Friends = friends.ToList();
    }

    // Title, splash, the Facebook button, then the main menu with the welcome panel closed.
    static Player FbSignUp(bool welcome = true)
    {
        Player p = new Player();
        p.Tap("taldavio_1920");
        p.Tap("login_fb");
        p.ExpectState(maingame.gamestatemainmenu);
        // With welcome false the welcome panel is left as it is, for callers that only check what
        // the login shows.
        if (!welcome) return p;
        // Done closes the welcome panel; waiting for infostatus 0 keeps later taps from landing on
        // it.
        p.Tap("Done");
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        return p;
    }

    /// <summary>
    /// For example Action(2000) gives "\"action\":2000," which does not match a request carrying
    /// 20001.
    /// </summary>
    static string Action(int code) => "\"action\":" + code + ",";

    [Fact]
    public void FacebookLoginOpensMainMenuAndReturnsThroughFacebook()
    {
        using Server server = Player.Server();
        Fb("100001", "Alex");
        Player p = FbSignUp();
        p.Expect("Alex");
        User u = server.Users.Single(x => x.FbId == "100001");
        // The first request a Facebook sign-up sends is 2002 with the Facebook id.
        Assert.Contains("\"action\":2002,\"FBID\":\"100001\"", server.Requests.First());

        p = new Player(p.Device);
        p.Tap("taldavio_1920");
        p.ExpectState(maingame.gamestatemainmenu);
        // A returning Facebook player is logged in to Facebook again before the server login.
        Assert.True(FB.IsLoggedIn);
        // Last with "action\":200" picks the latest login request (2000, 2001 or 2002) and skips
        // any ping after it; LT 2 marks a Facebook login.
        Assert.Contains("\"action\":2000,\"LT\":2,\"LID\":\"" + u.Lid + "\"", server.Requests.Last(r => r.Contains("\"action\":200")));
        p.Expect("Alex");
        Assert.Single(server.Users, x => x.FbId == "100001");
        Assert.Equal("", p.Errors);

        // A player who declines the email permission signs up with no email.
        Fb("100004", "Dee");
        // Cleared after Fb, which would otherwise set the address again.
        FBSettings.Email = null;
        p = FbSignUp();
        p.Expect("Dee");
        // A missing email is sent as an empty string, not left out of the request.
        Assert.Contains("\"FBID\":\"100004\"", server.Requests.Last(r => r.Contains("\"email\":\"\"")));
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void CancelledOrFailedLoginGoesBackToSplash()
    {
        using Server server = Player.Server();
        // The first pass cancels the Facebook login and the second makes it fail; each must end on
        // the splash screen.
        foreach (bool cancel in new[] { true, false })
        {
            Fb("100001", "Alex", cancel, !cancel);
            Player p = new Player();
            p.Tap("taldavio_1920");
            p.Tap("login_fb");
            p.ExpectState(maingame.gamestatesplashscreen);
            Assert.NotNull(p.Find("login_fb"));
            Assert.False(p.Game.gamedata.FBLoggedIn);
            // Neither a cancelled nor a failed login sends anything to the server.
            Assert.Empty(server.Requests);
            Assert.Equal("", p.Errors);
        }

        // A returning Facebook player whose login now fails stays out too.
        Fb("100001", "Alex");
        Player back = FbSignUp();
        Fb("100001", "Alex", fail: true);
        back = new Player(back.Device);
        back.Tap("taldavio_1920");
        back.ExpectState(maingame.gamestatesplashscreen);
        Assert.False(back.Game.gamedata.FBLoggedIn);
        // Only the first sign-up's login request exists, so the failed returning login sent none.
        Assert.Single(server.Requests, r => r.Contains("\"action\":200"));
        Assert.Equal("", back.Errors);
    }

    [Fact]
    public void LinkFacebookToDevicePlayer()
    {
        using Server server = Player.Server();
        Fb("100002", "Bea");
        Player p = new Player();
        p.SignUp();
        User u = server.Users.Single(x => x.DeviceId == p.Device);
        // The link button starts at x 1760 on the 1920-wide screen; once linked, it must move past
        // 1920 and the invite button takes its place.
        Assert.Equal(1760, p.Find("fblog").X);
        p.Tap("fblog");
        // Until polls the server's record, so the link is checked where it is stored, not only on
        // screen.
        Assert.True(p.Until(() => u.FbId == "100002"));
        Assert.Contains(Action(Server.FBadd) + "\"FBID\":\"100002\"", server.Requests.Last());
        p.ExpectState(maingame.gamestatemainmenu);
        Assert.True(p.Until(() => p.Find("fbinvite").X == 1760 && p.Find("fblog").X > 1920));

        // The linked player logs in through Facebook on another device and is the same player.
        Player other = FbSignUp(false);
        Assert.Equal(2, server.Users.Count);
        other.Expect(u.Name);
        Assert.Equal("", p.Errors + other.Errors);
    }

    [Fact]
    public void CancelledLinkKeepsDevicePlayer()
    {
        using Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Fb("100002", "Bea", cancel: true);
        p.Tap("fblog");
        // The frames give the cancelled link time to run before the checks below.
        p.Frames(60);
        Assert.Equal(maingame.gamestatemainmenu, p.Game.gamestate);
        // The player stays a device login (type 1) and the server record gets no Facebook id.
        Assert.Equal(1, p.Game.gamedata.LoginType);
        Assert.False(p.Game.gamedata.FBLoggedIn);
        Assert.Equal(1760, p.Find("fblog").X);
        Assert.DoesNotContain(server.Requests, r => r.Contains(Action(Server.FBadd)));
        Assert.Null(server.Users.Single(x => x.DeviceId == p.Device).FbId);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void ChallengeFacebookFriend()
    {
        using Server server = Player.Server();
        // Cy is a Facebook friend with no account yet, so this challenge goes through FBSt.
        Fb("100001", "Alex", friends: ("100003", "Cy"));
        Player p = FbSignUp();
        p.MenuLink("play");
        p.Tap("Challenge");
        p.Tap("Cy");
        p.Tap("General Knowledge");
        p.Tap("Long Game\n9 Pins");
        p.Expect("Cy");
        Assert.NotNull(p.Find("nameplate_right"));
        Assert.Contains(Action(Server.FBSt), server.Requests.Last());
        Game g = server.Games.Single();
        // The game-length button labelled with 9 pins sets WinPins to 9 on the server.
        Assert.Equal(9, g.WinPins);

        // The friend logs in through Facebook and has the game.
        Fb("100003", "Cy");
        Player friend = FbSignUp(false);
        User cy = server.Users.Single(x => x.FbId == "100003");
        // The game made before Cy had an account is given to the account Cy gets on first login,
        // as the second player.
        Assert.Equal(cy.Id, g.Players[1]);
        friend.Expect("challenged you");
        Assert.Equal("", p.Errors + friend.Errors);
    }

    [Fact]
    public void InviteSendsAppRequestThenAchievementLink()
    {
        using Server server = Player.Server();
        Fb("100001", "Alex");
        Player p = FbSignUp();
        p.Tap("fbinvite");
        User u = server.Users.Single(x => x.FbId == "100001");
        // The invite earns achievement 2, and the last request must be the achievement link.
        Assert.True(p.Until(() => u.Achievements.Contains(2)));
        Assert.Contains(Action(Server.ALink), server.Requests.Last());
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void AchievementPopupSharesToFeed()
    {
        using Server server = Player.Server();
        Fb("100001", "Alex");
        Player p = FbSignUp();
        p.Tap("fbinvite");
        // A short ping interval fetches the achievement popup ("Recruiter"); the long one after it
        // stops pings, so the share request stays last.
        p.Game.pinginterval = 1;
        p.Expect("Recruiter");
        p.Game.pinginterval = 1000;
        User u = server.Users.Single(x => x.FbId == "100001");
        p.Tap("button_message_fb");
        Assert.True(p.Until(() => u.Shares == 1));
        Assert.Contains(Action(Server.FBrep), server.Requests.Last());
        p.ExpectState(maingame.gamestatemainmenu);
        // The share adds coins, and the main menu must show the new total.
        Assert.Equal(110, u.Coins);
        p.Expect("110");
        Assert.Equal("", p.Errors);
    }
}
