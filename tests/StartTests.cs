/*
 * Drives the game from its intro screen to the splash screen and through the network-error alert,
 * with a Player that taps named elements and waits for text or game states. The two network tests
 * start without a server, so the login request fails and stays queued in the game. One then starts
 * a server and retries, and the other dismisses the alert. Each test ends by checking that Errors
 * is empty.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TitleThenSplash()
    {
        Player p = new Player();
        p.Expect("Touch Screen To Start");
        Assert.Equal(maingame.gamestateintroscreen, p.Game.gamestate);
        // The intro stays in gamestateintroscreen until this element is tapped.
        p.Tap("taldavio_1920");
        p.ExpectState(maingame.gamestatesplashscreen);
        Assert.NotNull(p.Find("login_new"));
        Assert.NotNull(p.Find("login_fb"));
        Assert.NotNull(p.Find("exitsign"));
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void NetworkErrorDoneAndRetry()
    {
        Player p = new Player();
        p.Tap("taldavio_1920");
        p.Tap("login_new");
        // No server is running yet, so the login fails and the Network Error alert appears; the
        // second argument gives it a longer wait than the default.
        p.Expect("Network Error", 20);
        // The failed login stays in websocketmsgqueue, and its action number and device id are
        // checked below.
        string login = p.Game.websocketmsgqueue;
        Assert.Contains("\"action\":2001", login);
        Assert.Contains("\"DID\":\"" + p.Device + "\"", login);

        // Retry sends the queued login again: with the server back, it completes.
        GameServer.Server server = Player.Server();
        try
        {
            p.Tap("Retry");
            p.ExpectState(maingame.gamestatemainmenu);
            // The server's last request must equal the queued text exactly, so Retry resends the
            // queued message as it is.
            Assert.Equal(login, server.Requests.Last());
        }
        finally
        {
            // Stopped in finally, so a failing assertion still stops the server.
            server.Stop();
        }
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void NetworkErrorDoneGoesToSplash()
    {
        Player p = new Player();
        p.Tap("taldavio_1920");
        p.Tap("login_new");
        p.Expect("Network Error", 20);
        p.Tap("Done");
        p.ExpectState(maingame.gamestatesplashscreen);
        // Done clears the queue, so no stale login is sent later.
        Assert.Null(p.Game.websocketmsgqueue);
        Assert.Equal("", p.Errors);
    }
}
