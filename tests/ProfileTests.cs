/*
 * Tests options, renaming, feedback and dolls: each one starts a server, signs a new player up,
 * opens a menu screen and checks both the game's state and the server's user record. Link is the
 * shared way in; Options, Rename and Dolls call it with the condition that says their screen is
 * open. Me finds the player's server record by device id. Locks counts the lock marks on the doll
 * shelf page.
 */
using UnityEngine;
using Xunit;

// Options, rename, feedback and dolls, each from the title screen against the stand-in server.
public class ProfileTests
{
    static GameServer.User Me(GameServer.Server s, Player p) => s.Users.Find(u => u.DeviceId == p.Device);

    // Taps a main menu link once the menu takes taps (no request running, no panel open).
    static void Link(Player p, string link, Func<bool> open)
    {
        // Sixty frames let the menu come up and settle before the first tap.
        p.Frames(60);
        Assert.True(p.Until(() =>
        {
            // Taps only while the main menu is up with no panel open, and retries on each check
            // until open() holds, as a tap can be lost while a request runs or a panel is still
            // closing.
            if (p.Game.gamestate == maingame.gamestatemainmenu && p.Game.infostatus == 0) p.MenuLink(link);
            return open();
        }), Player.Screen());
    }

    static void Options(Player p) => Link(p, "options", () => p.Game.gamestate == maingame.gamestateoptions);

    /// <summary>
    /// Rename opens a panel over the menu, so its sign is a nonzero infostatus, not a new
    /// gamestate.
    /// </summary>
    static void Rename(Player p) => Link(p, "rename", () => p.Game.infostatus != 0);

    static void Dolls(Player p) => Link(p, "dolls", () => p.Game.gamestate == maingame.gamestatedollshelf);

    [Fact]
    public void OptionsAreKeptAcrossARestart()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Options(p);
        // A sound was loaded at start; after the restart with sound off every slot is null.
        Assert.NotNull(p.Game.Sound[0]);
        // The menu's track faded in (a blank clip that does not loop ends at once).
        Assert.Equal(0.7f, p.Game.musicvolume);
        p.Tap("Sound: ON");
        p.Tap("Music: ON");
        p.Tap("Auto Pins: ON");
        p.Tap("Allow Random\nChallengers: ON");
        p.Expect("Challengers: OFF");
        // The random-challengers switch goes to the server, which stores it as Acch 0; the wait
        // allows for the request's round trip.
        Assert.True(p.Until(() => Me(server, p).Acch == 0));
        // Music off leaves musicstate at 0.
        Assert.Equal(0, p.Game.musicstate);
        p.Tap("Done");
        p.ExpectState(maingame.gamestatemainmenu);

        // The example started again on the same save folder: the switches are read back.
        p = new Player(p.Device);
        p.Tap("taldavio_1920");
        p.ExpectState(maingame.gamestatemainmenu);
        Options(p);
        // The reloaded game leaves each Sound slot null and the music volume at 0, as the saved
        // switches are off.
        Assert.All(p.Game.Sound, Assert.Null);
        Assert.Equal(0f, p.Game.musicvolume);
        Assert.False(p.Game.gamedata.autopins);
        foreach (string t in new[] { "Sound: OFF", "Music: OFF", "Auto Pins: OFF", "Allow Random\nChallengers: OFF" })
            Assert.NotNull(p.Find(t));
        p.Tap("Allow Random\nChallengers: OFF");
        // Switching it back on reaches the server the same way, as Acch 1.
        Assert.True(p.Until(() => Me(server, p).Acch == 1));
        p.Expect("Challengers: ON");
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void ResetHintsAndHelpPages()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Options(p);
        // Any nonzero value will do: it gives the reset something to clear.
        p.Game.gamedata.Hints1 = 0x7f;
        p.Tap("Reset Hints");
        p.Expect("Game Hints have\nbeen reset.");
        Assert.Equal(0, p.Game.gamedata.Hints1);
        p.Frames(60);
        // Find takes the last "Done" shown, and the options screen has its own Done, so the first
        // match is tapped here; the wait below checks that it closed the alert.
        Shown done = Engine.Showing().First(s => s.Text == "Done");
        Engine.Tap(done.X, done.Y);
        Assert.True(p.Until(() => p.Game.alertstatus == 0));

        // Help: no Prev on the first page, no Next on the last, Done closes it.
        p.Tap("HELP");
        p.Expect("Welcome to");
        Assert.Null(p.Find("Prev"));
        int pages = 1;
        // The cap of 20 stops the loop if Next never goes away; seven pages are expected, with
        // Next missing only on the last.
        while (p.Find("Next") != null && pages < 20) { p.Tap("Next"); pages++; }
        Assert.Equal(7, pages);
        p.Tap("Prev");
        Assert.NotNull(p.Find("Next"));
        // This Done closes the help panel; the second one leaves options.
        p.Tap("Done");
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        p.Tap("Done");
        p.ExpectState(maingame.gamestatemainmenu);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void RenameFromMenuAndOptions()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Rename(p);
        p.Expect("Enter new name.");
        // The field keeps only the first 16 characters, so "Night Owl Of Thebes" becomes "Night
        // Owl Of The" before it is sent.
        p.Type("Night Owl Of Thebes");
        Assert.NotNull(Engine.Showing().Find(s => s.Kind == "field" && s.Text == "Night Owl Of The"));
        p.Tap("Rename");
        Assert.True(p.Until(() => Me(server, p).Name == "Night Owl Of The"));
        p.Expect("Night Owl Of The");
        Assert.Equal(maingame.gamestatemainmenu, p.Game.gamestate);

        Options(p);
        // On the options screen the name and RENAME share one button.
        p.Tap("Night Owl Of The\nRENAME");
        p.Type("Mambo");
        p.Tap("Rename");
        p.Expect("Mambo\nRENAME");
        Assert.True(p.Until(() => Me(server, p).Name == "Mambo"));
        Assert.Equal("", p.Errors);
    }

    // A blank name is not taken: the server answers with the name it keeps (the game had already
    // blanked its own copy), and the menu shows it.
    // Cancel sends nothing.
    [Fact]
    public void BlankOrCancelledRenameKeepsTheName()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        string name = Me(server, p).Name;
        Rename(p);
        // Spaces only count as a blank name.
        p.Type("   ");
        p.Tap("Rename");
        Assert.True(p.Until(() => p.Game.gamedata.UserName == name));
        p.Expect(name);
        Rename(p);
        p.Type("Other");
        p.Tap("Cancel");
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        p.Frames(30);
        // Exactly one request carries the new-name key, the blank rename's; Cancel added none.
        Assert.Single(server.Requests.ToArray(), r => r.Contains("\"nn\""));
        Assert.Equal(name, Me(server, p).Name);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void FeedbackNeedsTwoLetters()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Options(p);
        p.Tap("FEEDBACK");
        // A single letter is refused without a request: Feedback stays empty and Send stays on
        // screen.
        p.Type("X");
        p.Tap("Send");
        p.Frames(30);
        Assert.Empty(server.Feedback);
        Assert.NotNull(p.Find("Send"));
        p.Type("Love the pins");
        p.Tap("Send");
        Assert.True(p.Until(() => server.Feedback.Count == 1));
        // The server keeps each entry as the user id paired with the text.
        Assert.Equal((Me(server, p).Id, "Love the pins"), server.Feedback[0]);
        Assert.True(p.Until(() => p.Game.infostatus == 0));
        // Sending closes the panel back to options, not to the main menu.
        Assert.Equal(maingame.gamestateoptions, p.Game.gamestate);
        Assert.Equal("", p.Errors);
    }

    /// <summary>
    /// Each locked doll on the visible page shows one buydoll mark.
    /// </summary>
    static int Locks() => Engine.Showing().Count(s => s.Text == "buydoll");

    [Fact]
    public void ChooseAnOwnedDoll()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Dolls(p);
        p.Expect("Select Your Doll");
        // The first page shows two locks and the next shows six.
        Assert.Equal(2, Locks());
        p.Tap("More");
        Assert.True(p.Until(() => p.Find("dolls/dollnew_chef") != null));
        Assert.Equal(6, Locks());
        p.Tap("Previous");
        Assert.True(p.Until(() => p.Find("dolls/dollnew_female1") != null));
        // female1 is doll 2 on the server.
        p.Tap("dolls/dollnew_female1");
        Assert.True(p.Until(() => Me(server, p).Doll == 2));
        p.Tap("Done");
        p.ExpectState(maingame.gamestatemainmenu);
        // The menu's doll changes from male1 to female1.
        Assert.True(p.Until(() => p.Find("dolls/dollnew_male1") == null));
        Assert.NotNull(p.Find("dolls/dollnew_female1"));
        Assert.Equal("", p.Errors);
    }

    // A locked doll: the doll token buys it; with no token left, Purchase goes to the billing
    // stand-in, which answers unpaid, and the doll stays locked.
    [Fact]
    public void LockedDollTokenThenUnpaidPurchase()
    {
        using GameServer.Server server = Player.Server();
        Player p = new Player();
        p.SignUp();
        Dolls(p);
        p.Tap("dolls/dollnew_nurse");
        p.Expect("PURCHASE DOLL");
        // The player's one doll token unlocks the nurse: a '1' at index 4 of the server's Dolls
        // string, with no token left.
        p.Tap("button_dollunlock");
        Assert.True(p.Until(() => Me(server, p).Dolls[4] == '1'));
        Assert.Equal(0, Me(server, p).DollTokens);
        // Of the page's two locks, one remains.
        Assert.True(p.Until(() => Locks() == 1));

        p.Tap("dolls/dollnew_doc");
        p.Tap("Purchase");
        p.Frames(30);
        // Index 5, the doc, stays '0' on both sides, and no request names doll 5.
        Assert.Equal('0', Me(server, p).Dolls[5]);
        Assert.Equal('0', p.Game.DollsString[5]);
        Assert.DoesNotContain(server.Requests.ToArray(), r => r.Contains("\"Doll\":5"));
        Assert.Equal(1, Locks());
        Assert.Equal("", p.Errors);
    }
}
