using GameServer;
using UnityEngine;
using Xunit;

// Playing a game against the stand-in server: start, turns, tarot cards, pins, the end, saving.
public class PlayTests
{
    const int Board = maingame.gamestateboard, Question = maingame.gamestatequestion, Menu = maingame.gamestatemainmenu;

    // A new player starts a random game (General Knowledge) and waits on the board.
    static Player Start(string length = "Long Game\n9 Pins", Player p = null)
    {
        if (p == null)
        {
            p = new Player();
            p.SignUp();
        }
        p.MenuLink("play");
        p.Tap("Random Opponent");
        p.Tap("General Knowledge");
        p.Tap(length);
        OnBoard(p);
        return p;
    }

    // Waits for the main menu with no request running (the push registration follows a login).
    internal static void Settle(Player p) =>
        Assert.True(p.Until(() => p.Game.gamestate == Menu && p.Game.SentRegister && !p.Game.websocketsending));

    // The player on this device logs in again from the title screen.
    internal static Player Login(string device)
    {
        Player p = new Player(device);
        p.Tap("taldavio_1920");
        Settle(p);
        return p;
    }

    // Closes the first-time hints (icon, board and question hints) that stand in the way.
    static void Hints(Player p)
    {
        p.Frames(60);
        while (p.Game.gamestate == maingame.gamestatetransitioniconhint || p.Game.gamestate == maingame.gamestatetransitionhint)
        {
            p.Tap("Done");
            p.Frames(30);
        }
    }

    // Back on the main menu after a lost turn; the promo that may open in the interstitial's place
    // is closed.
    internal static void ToMenu(Player p)
    {
        Assert.True(p.Until(() => p.Game.gamestate == Menu || p.Game.promostatus == 3));
        if (p.Game.promostatus == 3) p.Tap("button_done2");
        p.ExpectState(Menu);
    }

    // Waits for the board or the question, closing the hints that open on the way.
    static void Reach(Player p, int state)
    {
        do
        {
            Assert.True(p.Until(() => p.Game.gamestate is maingame.gamestatetransitionhint or maingame.gamestatetransitioniconhint || p.Game.gamestate == state));
            Hints(p);
        } while (p.Game.gamestate != state);
    }

    internal static void OnBoard(Player p) => Reach(p, Board);

    static void Ask(Player p) => Reach(p, Question);

    // Taps a tarot card once the last card played has flown off (the game takes no other before).
    static void Card(Player p, string card)
    {
        Assert.True(p.Until(() => p.Game.gobjcard == null));
        p.Tap(card);
    }

    // Taps the first live spot of the type on the board; returns its index.
    internal static int Spot(Player p, int type)
    {
        maingame g = p.Game;
        int i = Enumerable.Range(0, 25).First(i => g.SpotStatus[i] != 0 && g.SpotType[i] == type);
        Engine.Tap((g.potionxloc[i] + g.potionxsize[i]) / 2, (g.potionyloc[i] + g.potionysize[i]) / 2);
        p.Frames(5);
        return i;
    }

    // Waits for the question and taps the right answer or a wrong one.
    internal static void Answer(Player p, bool right)
    {
        Ask(p);
        maingame g = p.Game;
        int i = right ? g.correctanswerind : Enumerable.Range(0, 5).First(i => i != g.correctanswerind && g.answerstr[i] != null);
        p.Tap(g.answerstr[i]);
    }

    static Game Current(Server s) => s.Games.Last();

    static string Pins(int n) => n == 0 ? "0,0," : string.Concat(Enumerable.Range(0, n).Select(i => 70 + 10 * i + "," + (150 + 30 * i) + ","));

    // Puts the game on the server back on the board: the player hands the turn to the computer
    // opponent with a wrong answer, the test sets up the server's game, and the game-ready plaque
    // opens it again.
    static void Reopen(Player p, Server s, Action<Game> setup)
    {
        Spot(p, 0);
        Answer(p, false);
        ToMenu(p);
        setup(Current(s));
        p.Tap("gameready");
        OnBoard(p);
    }

    [Fact]
    public void StartRandomGame()
    {
        using Server s = Player.Server();
        Player p = new Player();
        p.SignUp();
        p.MenuLink("play");
        p.Tap("Random Opponent");
        p.Tap("History & Places");
        p.Expect("Geography");
        p.Tap("Cancel");
        p.Expect("Entertainment");
        p.Tap("Cancel");
        p.ExpectState(maingame.gamestateplaymenu);
        p.Tap("Random Opponent");
        p.Tap("General Knowledge");
        p.Expect("Short Game\n5 Pins");
        p.Tap("Long Game\n9 Pins");
        OnBoard(p);
        Assert.NotNull(p.Find("Mystic Bot"));
        Assert.NotNull(p.Find("General Knowledge"));
        Assert.Contains("\"action\":2010,\"CAT\":1,\"PINS\":9", s.Requests.Last());
        Assert.Equal(9, Current(s).WinPins);
        Assert.Equal(4, s.Users.Last().Tokens);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void GameLengthAndTokenChecks()
    {
        using Server s = Player.Server();
        s.Pas = 0;
        Player p = new Player();
        p.SignUp();
        p.MenuLink("play");
        p.Tap("Random Opponent");
        p.Tap("General Knowledge");
        p.Tap("Short Game\n5 Pins\n(coming soon)");
        p.Frames(30);
        Assert.Equal(maingame.gamestategamelength, p.Game.gamestate);

        // Out of tokens: the returning player's wallet has none.
        s.Users.Last().Tokens = 0;
        p = Login(p.Device);
        p.MenuLink("play");
        p.Tap("Random Opponent");
        p.Expect("Out of Tokens");
        int sent = s.Requests.Count;
        p.Tap("button_store");
        p.ExpectState(maingame.gamestatestore);
        Assert.Equal(sent, s.Requests.Count);
        Assert.Empty(s.Games);

        // Unlimited tokens need none.
        s.Users.Last().Unlt = 1;
        p = Login(p.Device);
        p.MenuLink("play");
        p.Tap("Random Opponent");
        p.ExpectState(maingame.gamestatecatlist2);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void ChallengeFriend()
    {
        using Server s = Player.Server();
        Player b = new Player();
        b.SignUp();
        User ub = s.Users.Last();
        Player a = new Player();
        a.SignUp();
        s.Users.Last().Friends.Add(ub.Id);
        a = Login(a.Device);
        a.MenuLink("play");
        a.Tap("Challenge Friend");
        a.Tap(ub.Name);
        a.Tap("General Knowledge");
        a.Tap("Long Game\n9 Pins");
        OnBoard(a);
        Assert.NotNull(a.Find(ub.Name));
        Assert.Contains("\"opp\":\"" + ub.Id + "\"", s.Requests.Last());
        Assert.Equal("", a.Errors);

        // The friend sees the game in its active games.
        b = Login(b.Device);
        b.Expect("has\nchallenged you");
        b.Tap("Done");
        b.MenuLink("play");
        b.Tap("Active Games");
        b.Expect("Waiting for\n" + a.Game.gamedata.UserName);
        Assert.Equal("", b.Errors);
    }

    [Fact]
    public void TakeTurn()
    {
        using Server s = Player.Server();
        Player p = Start();
        User u = s.Users.Last();
        int coins = u.Coins;

        // The first coin spot explains itself; then the question, its four answers and its timer.
        int i = Spot(p, 3);
        p.Expect("COIN");
        p.Tap("Done");

        // The tarot cards, once settled, pulse and come back to their size.
        float most = 0;
        Assert.True(p.Until(() =>
        {
            most = Math.Max(most, p.Find("tarot_spirits")?.W ?? 0);
            return most > 120 && p.Game.tarotHLstatus == 0;
        }));
        Assert.Equal(120, p.Find("tarot_spirits").W);
        Ask(p);
        Assert.Equal(4, p.Game.answercount);
        Assert.All(p.Game.answerstr.Take(4), a => Assert.NotNull(p.Find(a)));
        Assert.Contains(Engine.Showing(), x => x.Text.StartsWith("timer_digit_"));

        // The right answer: the result, reportcorrect and the next board.
        Answer(p, true);
        p.ExpectState(maingame.gamestateresult);
        p.ExpectState(Board);
        Assert.Contains("\"action\":2030", s.Requests.Last());
        Assert.Contains("\"spot\":" + i + ",", s.Requests.Last());
        Assert.Equal(1, u.Correct);
        Assert.Equal(coins + 1, u.Coins);

        // A wrong answer: reportmistake, the main menu and the turn goes to the opponent.
        Spot(p, 0);
        Answer(p, false);
        ToMenu(p);
        Assert.Contains(s.Requests, r => r.Contains("\"action\":2031"));
        Assert.Equal(1, u.Wrong);
        Assert.Equal(2, Current(s).Moves[1] + Current(s).Moves[0]);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void TimerRunningOutIsAMistake()
    {
        using Server s = Player.Server();
        Player p = Start();
        Spot(p, 0);
        Ask(p);
        ToMenu(p);
        Assert.Contains(s.Requests, r => r.Contains("\"action\":2031"));
        Assert.Equal(1, s.Users.Last().Wrong);
        Assert.Equal("", p.Errors);
    }

    // A cursed pin costs the turn with no question, but is a plain question on the first board
    // and once more than 20 spots of the board are taken (countboardspots).
    [Fact]
    public void CursedPin()
    {
        using Server s = Player.Server();
        Player p = Start();
        Assert.Equal(1, p.Game.NewBoard);
        Game g = Current(s);
        g.Board = 1;
        foreach (var x in g.Spots) x.Type = 1;
        Spot(p, 0);
        Answer(p, true);
        p.ExpectState(Board);

        Spot(p, 1);
        p.Expect("CURSED PIN");
        p.Tap("Done");
        bool asked = false;
        Assert.True(p.Until(() => (asked |= p.Game.gamestate == Question) || p.Game.gamestate == Menu));
        Assert.False(asked);
        Assert.Contains("\"action\":2032", s.Requests.Last(r => !r.Contains("2064")));
        Assert.Equal(1, g.PinCount(0));

        // With 21 spots taken the cursed pin asks its question.
        for (int i = 0; i < 21; i++) g.Spots[i].Status = 0;
        p.Tap("gameready");
        OnBoard(p);
        int j = Spot(p, 1);
        Ask(p);
        Assert.Equal(0, p.Game.SpotType[j]);
        Assert.Equal("", p.Errors);
    }

    // Three to five answers, by the buffs that the server hands out; seven seconds more or less
    // show as a green or a red 7.
    [Fact]
    public void AnswerCountFollowsBuffs()
    {
        using Server s = Player.Server();
        Player p = Start();
        Reopen(p, s, g => { g.Buffs[0, 2] = 1; g.Buffs[0, 0] = 7; });
        Assert.NotNull(p.Find("timer_digit_7_small"));
        Spot(p, 0);
        Ask(p);
        Assert.Equal(5, p.Game.answercount);
        Assert.All(p.Game.answerstr.Take(5), a => Assert.NotNull(p.Find(a)));
        Answer(p, false);
        ToMenu(p);
        Current(s).Buffs[0, 3] = 1;
        Current(s).Buffs[0, 0] = 0;
        Current(s).Buffs[0, 1] = 7;
        p.Tap("gameready");
        OnBoard(p);
        Assert.NotNull(p.Find("timer_digit_7_small_red"));
        Spot(p, 0);
        Ask(p);
        Assert.Equal(3, p.Game.answercount);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void TarotCards()
    {
        using Server s = Player.Server();
        Player p = Start();
        User u = s.Users.Last();
        Spot(p, 0);
        Ask(p);

        // 50/50: its card hint first; Use leaves two answers for 4 coins.
        Card(p, "tarot_5050");
        p.Expect("Cost: 4 Coins");
        p.Tap("Use");
        Assert.Equal(2, p.Game.answercount);
        Assert.Equal(96, p.Game.coins);

        // TIME: Cancel on its hint costs nothing; the next tap adds 30 seconds for 2 coins.
        Card(p, "tarot_time");
        p.Tap("Cancel");
        Assert.Equal(Question, p.Game.gamestate);
        Assert.Equal(96, p.Game.coins);
        int left = p.Game.timeleft;
        Card(p, "tarot_time");
        Assert.InRange(p.Game.timeleft, left + 25, left + 30);
        Assert.Equal(94, p.Game.coins);

        // SPIRIT: the right answer alone, once a game.
        Card(p, "tarot_spirits");
        p.Tap("Use");
        Assert.Equal(1, p.Game.answercount);
        Assert.Equal(84, p.Game.coins);
        Card(p, "tarot_spirits");
        Assert.Equal(84, p.Game.coins);

        // SWAP: the server puts a new question on the spot.
        string q = p.Game.questionstr;
        Card(p, "tarot_swap");
        p.Tap("Use");
        Ask(p);
        Assert.NotEqual(q, p.Game.questionstr);
        Assert.Contains("\"action\":2034", s.Requests.Last());
        Assert.Equal(2, u.Swaps);

        // SKIP: the server takes the spot and the board comes back.
        Card(p, "tarot_skip");
        p.Tap("Use");
        p.ExpectState(Board);
        Assert.Contains("\"action\":2033", s.Requests.Last());
        Assert.Equal(2, u.Skips);
        Assert.Equal(100 - 4 - 2 - 10 - 3 - 5, u.Coins);

        // The spirit card stays used for the rest of the game.
        Spot(p, 0);
        Ask(p);
        Card(p, "tarot_spirits");
        Assert.Equal(4, p.Game.answercount);
        Assert.Equal(u.Coins, p.Game.coins);
        Assert.Equal("", p.Errors);
    }

    // Without the coins a card does nothing, not even its hint.
    [Fact]
    public void TarotCardRefusedWithoutCoins()
    {
        using Server s = Player.Server();
        Player p = Start();
        Reopen(p, s, g => s.Users.Last().Coins = 3);
        Spot(p, 0);
        Ask(p);
        int sent = s.Requests.Count;
        foreach (string card in new[] { "tarot_spirits", "tarot_5050", "tarot_skip" })
        {
            p.Tap(card);
            Assert.Equal(Question, p.Game.gamestate);
        }
        Assert.Equal(3, p.Game.coins);
        Assert.Equal(4, p.Game.answercount);
        Assert.Equal(sent, s.Requests.Count);
        Assert.Equal(0, p.Game.gamedata.Hints2);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void PinsByHand()
    {
        using Server s = Player.Server();
        Player p = new Player();
        p.SignUp();
        p.MenuLink("options");
        p.Tap("Auto Pins: ON");
        p.Expect("Auto Pins: OFF");
        p.Tap("Done");
        Settle(p);
        Start(p: p);
        Spot(p, 2);
        Answer(p, true);
        Assert.True(p.Until(() => p.Game.gamestate == maingame.gamestatemanualpin || p.Game.gamestate == maingame.gamestatetransitionhint));
        Hints(p);
        p.ExpectState(maingame.gamestatemanualpin);

        // A tap beside the doll does nothing; a tap on it places the pin there.
        maingame g = p.Game;
        Engine.Tap(g.dollsxloc[1] - 140, g.dollsyloc[1]);
        p.Frames(30);
        Assert.Equal(maingame.gamestatemanualpin, g.gamestate);
        Engine.Tap(g.dollsxloc[1] + 10, g.dollsyloc[1] - 20);
        p.ExpectState(Board);
        Assert.Contains("\"OL\":\"138,236,\"", s.Requests.Last());
        Assert.Equal(1, Current(s).PinCount(1));
        Assert.Equal("", p.Errors);
    }

    // The last pin wins (put by Auto Pins where there is room on the doll), and a spirit pin
    // answered wrong gives the player the last pin and loses; the server counts both.
    [Fact]
    public void WinAndLose()
    {
        using Server s = Player.Server();
        Player p = Start("Short Game\n5 Pins");
        User u = s.Users.Last();
        Reopen(p, s, g => { g.Ids[1] = "1111"; g.Locs[1] = Pins(4); });
        Assert.Equal(4, p.Game.opppins);
        Spot(p, 2);
        Answer(p, true);
        p.ExpectState(maingame.gamestatewinner);
        p.Expect("YOU DEFEATED\nMystic Bot\n5 Pins - 0 Pins");
        Assert.NotNull(p.Find(u.Name));
        string[] ol = Current(s).Locs[1].Split(',');
        Assert.Equal(11, ol.Length);
        Assert.InRange(int.Parse(ol[8]), 25, 230);
        Assert.InRange(int.Parse(ol[9]), 51, 460);
        p.Tap("Continue");
        ToMenu(p);
        Assert.Equal(1, u.Wins);
        Assert.Equal(1, s.Bot.Losses);

        Start("Short Game\n5 Pins", p);
        Reopen(p, s, g => { g.Ids[0] = "1111"; g.Locs[0] = Pins(4); g.Spots.First(x => x.Status > 0).Type = 4; });
        Spot(p, 4);
        Answer(p, false);
        p.ExpectState(maingame.gamestateloser);
        p.Expect("YOU WERE\nDEFEATED BY\nMystic Bot\n5 Pins - 0 Pins");
        p.Tap("Continue");
        ToMenu(p);
        Assert.Equal(1, u.Losses);
        Assert.Equal(1, s.Bot.Wins);
        Assert.Equal("", p.Errors);
    }

    [Fact]
    public void SaveAndLeave()
    {
        using Server s = Player.Server();
        Player p = Start();
        p.Tap("savegamesign");
        p.ExpectState(Menu);
        Assert.Contains("\"action\":2035", s.Requests.Last(r => !r.Contains("2064")));
        p.MenuLink("play");
        p.Tap("Active Games");
        p.Expect("Mystic Bot\nGeneral Knowledge");
        Assert.Equal("", p.Errors);
    }
}
