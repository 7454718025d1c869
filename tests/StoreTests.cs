/*
 * Tests the store, doll unlock, game-code, rewarded-video, interstitial/promo and out-of-tokens
 * flows against a server object each test gets through a field and Dispose. InStore signs up and
 * opens the store. Buy opens an item, and only when asked marks the next purchase as paid with
 * UnityPurchasing.PayNext before taking Purchase. Me reads the server's record of the player by
 * device id and Sent searches the server's recorded requests. Most tests compare what the screen
 * shows with what the server holds.
 */
using GameServer;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Each test has its own stand-in server, started here and stopped after it.
public class StoreTests : IDisposable
{
    readonly Server s = Player.Server();

    public void Dispose() => s.Stop();

    /// <summary>
    /// Single throws unless exactly one user has this device id, so it also checks that sign-up
    /// made one account.
    /// </summary>
    User Me(Player p) => s.Users.Single(u => u.DeviceId == p.Device);

    /// <summary>
    /// The comma after the number keeps one action from matching a longer one that starts with the
    /// same digits.
    /// </summary>
    bool Sent(int action, string field) =>
        s.Requests.Any(r => r.Contains("\"action\":" + action + ",") && r.Contains(field));

    // The stats badge shows this amount.
    static void Wallet(Player p, string amount) => Assert.True(p.Until(() => p.Find(amount) != null), Player.Screen());

    static Player InStore()
    {
        Player p = new Player();
        p.SignUp();
        p.MenuLink("store");
        p.ExpectState(maingame.gamestatestore);
        return p;
    }

    // Opens an item's panel and takes its Purchase button.
    static void Buy(Player p, string item, bool paid)
    {
        p.Tap(item);
        // PayNext has to come before the Purchase tap so that the purchase the tap starts is the
        // one paid for.
        if (paid) UnityPurchasing.PayNext();
        p.Tap("Purchase");
        // Returns only once the game is back in the store with infostatus 0, that is, with the
        // panel closed.
        Assert.True(p.Until(() => p.Game.gamestate == maingame.gamestatestore && p.Game.infostatus == 0));
    }

    [Fact]
    public void StoreShowsItsItemsAndEachOpensItsPanel()
    {
        Player p = InStore();
        // Labels keep their leading spaces because Tap is given the text exactly as the store
        // draws it.
        foreach (var (item, panel) in new[] { ("     50 Coins", "purchase 50 coins"), ("   2000 Coins", "purchase 2000 coins"),
            ("    Remove Ads", "remove all Ads"), ("    Unlimited Tokens", "Unlimited Game Tokens"),
            ("     5 Game Tokens", "purchase 5 Tokens"), ("     100 Game Tokens", "purchase 100 Tokens"), ("   Game Code", "ENTER CODE") })
        {
            p.Tap(item);
            p.Expect(panel);
            p.Tap("Cancel");
            // Each panel must close before the next item is tapped.
            Assert.True(p.Until(() => p.Game.infostatus == 0));
        }
        p.Tap("Done");
        p.ExpectState(maingame.gamestatemainmenu);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void UnpaidPurchaseGrantsNothingAndAPaidOneReachesTheWallet()
    {
        Player p = InStore();
        Buy(p, "    100 Coins", false);
        // The frames give an unpaid purchase time to send a credit request, so the check after
        // them means something.
        p.Frames(30);
        Assert.DoesNotContain(s.Requests, r => r.Contains("\"action\":" + Server.PCred + ","));
        // 100 is the sign-up balance, and after the paid buy it becomes 100 + 100 = 200.
        Assert.Equal(100, Me(p).Coins);

        Buy(p, "    100 Coins", true);
        Wallet(p, "200");
        Assert.True(Sent(Server.PCred, "\"amount\":100"));
        Assert.Equal(200, Me(p).Coins);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void PaidTokensRemoveAdsAndUnlimitedTokensReachTheServerAndLeaveTheStore()
    {
        Player p = InStore();
        // After sign-up the banner shows, and Remove Ads must hide it.
        Assert.True(AdMobAndroid.bannerShowing);
        Buy(p, "     5 Game Tokens", true);
        // The server holds 10 once 5 are bought, so the account starts with 5.
        Wallet(p, "10");
        Buy(p, "    Remove Ads", true);
        Assert.True(p.Until(() => Me(p).NoAds == 1));
        Assert.False(AdMobAndroid.bannerShowing);
        Buy(p, "    Unlimited Tokens", true);
        Wallet(p, "UNL");
        // The token count stays 10 while Unlt turns 1, and the wallet shows UNL.
        Assert.Equal((10, 1), (Me(p).Tokens, Me(p).Unlt));

        // Bought once: the store leaves them out, and the main menu brings no banner back.
        p.Tap("Done");
        p.ExpectState(maingame.gamestatemainmenu);
        p.MenuLink("store");
        // Waiting for Game Code makes sure the store has been drawn before the absent items are
        // checked.
        p.Expect("Game Code");
        Assert.False(p.Shows("Remove Ads") || p.Shows("Unlimited") || p.Shows("Game Tokens"));
        Assert.False(AdMobAndroid.bannerShowing);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void APaidDollIsUnlocked()
    {
        Player p = new Player();
        p.SignUp();
        p.MenuLink("dolls");
        p.Tap("dolls/dollnew_nurse");
        p.Tap("button_dollunlock");
        // The nurse unlock brings DollTokens to 0, so the doctor that follows needs a paid
        // purchase.
        Assert.True(p.Until(() => Me(p).DollTokens == 0 && p.Game.infostatus == 0));
        p.Tap("dolls/dollnew_doc");
        UnityPurchasing.PayNext();
        p.Tap("Purchase");
        // The unlock shows up as '1' at index 5 of the server's Dolls string.
        Assert.True(p.Until(() => Me(p).Dolls[5] == '1'));
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void AGameCodeGivesItsRewardOnceAndAnUnknownOneIsRefused()
    {
        Player p = InStore();
        foreach (var (code, answer) in new[] { ("HELLOWORLDCOINS00001", "You received 100"),
            ("HELLOWORLDCOINS00001", "You have already"), ("NOSUCHCODEHERE000000", "That code is not") })
        {
            p.Tap("   Game Code");
            List<Shown> fields = null;
            // The code goes into four text fields, five characters each: i*5 runs 0, 5, 10, 15
            // over the 20-character code.
            Assert.True(p.Until(() => (fields = Engine.Showing().Where(f => f.Kind == "field").ToList()).Count == 4));
            for (int i = 0; i < 4; i++)
            {
                Engine.Tap(fields[i].X, fields[i].Y);
                // It is typed in lower case, yet the request checked after the loop carries it in
                // upper case.
                Engine.Type(code.Substring(i * 5, 5).ToLower());
                p.Frames(2);
            }
            p.Tap("Submit");
            p.Expect(answer);
            p.Frames(60);
            // Several Done buttons can show, and the one with the smallest Y is tapped.
            Shown done = Engine.Showing().Where(x => x.Text == "Done").MinBy(x => x.Y);
            Engine.Tap(done.X, done.Y);
            // Once the alert's coins have slid in, the wallet shown is the server's.
            p.Frames(90);
            Assert.NotNull(p.Find(Me(p).Coins.ToString()));
        }
        Assert.True(Sent(Server.Code, "\"code\":\"HELLOWORLDCOINS00001\""));
        // 100 at sign-up plus 100 from the first use; the repeat and the unknown code add nothing.
        Assert.Equal(200, Me(p).Coins);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void TheRewardedVideoPaysAndItsPlaqueWaitsFiveMinutes()
    {
        Player p = new Player();
        p.SignUp();
        p.Tap("freecoins");
        // 105 is the sign-up 100 plus the video's 5.
        Wallet(p, "105");
        Assert.Equal(105, Me(p).Coins);
        long wait = p.Game.videoadstimer - maingame.CurrentTimeMillis();
        // The timer is set about five minutes ahead: 290000 to 300000 ms.
        Assert.InRange(wait, 290000, 300000);
        // The plaque counts as hidden once it slides past x = 1920.
        Assert.True(p.Until(() => p.Find("freecoins").X > 1920));

        // The main menu again: the plaque stays away until the five minutes are up.
        p.MenuLink("store");
        p.Tap("Done");
        p.Frames(60);
        Assert.True(p.Find("freecoins").X > 1920);
        // Putting the timer in the past ends the wait without running five minutes.
        p.Game.videoadstimer = maingame.CurrentTimeMillis() - 1;
        p.MenuLink("store");
        p.Tap("Done");
        Assert.True(p.Until(() => p.Find("freecoins").X < 1920));
        Assert.Equal("", p.Errors);
    }

    // Starts a random game and lets a question's timer run out (or a cursed pin end the turn).
    static void LoseATurn(Player p)
    {
        p.MenuLink("play");
        p.Tap("Random Opponent");
        p.Tap("General Knowledge");
        p.Tap("Short Game\n5 Pins");
        bool picked = false;
        Assert.True(p.Until(() =>
        {
            int state = p.Game.gamestate;
            // Hint screens can come up more than once, so each pass of the wait dismisses any that
            // shows.
            if (state == maingame.gamestatetransitioniconhint || state == maingame.gamestatetransitionhint) p.Tap("Done");
            else if (state == maingame.gamestateboard && !picked)
            {
                // The picked flag limits the board to one tap after 30 frames of settling.
                p.Frames(30);
                Engine.Tap(630, 284);
                picked = true;
            }
            // Requiring picked keeps a main menu seen before the game started from ending the
            // wait.
            return picked && (state == maingame.gamestatemainmenu || state == maingame.gamestatepromomsg);
        }, 60), Player.Screen());
        p.Frames(30);
    }

    [Fact]
    public void AfterMistakesAnInterstitialShowsThenThePromoInItsPlace()
    {
        Player p = new Player();
        p.SignUp();
        Assert.True(AdMobAndroid.bannerShowing);
        LoseATurn(p);
        Assert.Equal(maingame.gamestatemainmenu, p.Game.gamestate);
        // The first lost turn shows one interstitial and no promo.
        Assert.Equal(1, AdMobAndroid.interstitialsShown);

        LoseATurn(p);
        p.ExpectState(maingame.gamestatepromomsg);
        p.Tap("button_done2");
        p.ExpectState(maingame.gamestatemainmenu);
        Assert.True(p.Until(() => p.Game.promostatus == 0));
        // The count stays 1 because the promo took the interstitial's place.
        Assert.Equal(1, AdMobAndroid.interstitialsShown);

        // Eight minutes on, the interstitial still waiting: the promo again, and its Store button.
        p.Game.promotimer = 1;
        LoseATurn(p);
        p.Tap("button_store2");
        p.ExpectState(maingame.gamestatestore);
        p.Tap("Done");
        p.ExpectState(maingame.gamestatemainmenu);
        p.MenuLink("options");
        p.ExpectState(maingame.gamestateoptions);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void DuringASaleCoinPacksGiveHalfAsMuchAgain()
    {
        // The sale is set before sign-up, so the store lists the 50+25 pack: 100 + 50 + 25 = 175.
        s.Sale = 1;
        Player p = InStore();
        Buy(p, "     50+25 Coins", true);
        Wallet(p, "175");
        Assert.Equal(175, Me(p).Coins);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void TheOutOfTokensPanelOpensTheStore()
    {
        Player p = new Player();
        p.SignUp();
        // Only the server's record is changed; the wait that follows confirms the client's count
        // has followed it to 0.
        Me(p).Tokens = 0;
        Me(p).TokenDue = DateTime.UtcNow.AddHours(1);
        p.Game.pingtimer = 0;
        Assert.True(p.Until(() => p.Game.tokens == 0));
        p.MenuLink("play");
        p.Tap("Random Opponent");
        // With no tokens, starting a random game offers a panel whose store button opens the store
        // at the token packs.
        p.Tap("button_store");
        p.ExpectState(maingame.gamestatestore);
        p.Expect("5 Game Tokens");
        Assert.Equal("", p.Errors);
    }
}
