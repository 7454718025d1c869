/*
 * Reads a server reply that has already been loaded into the www buffer as a sequence of tag/value
 * pairs, and applies each pair to the game's fields, menus and sprites. Each call to
 * getnexttagwwwdata leaves the next tag in wwwcurtag and its text in wwwcurtagvalue. The loop then
 * tests that tag against every handler in turn. Order inside the reply matters: the list, board
 * and queue handlers write into whatever slot their counter points at, and some tags act straight
 * away on values set by earlier tags. DATAOK tells the caller whether the reply carried its
 * closing <DATAOK> tag.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.Purchasing;


public partial class maingame : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Walks the buffer from position 0 to wwwbufflength and dispatches on each tag. There is no
    /// else between the tests, so every handler is checked on every pass. The handlers change
    /// shared fields of this partial class, so the result depends on the order of tags in the reply
    /// as well as on their values.
    /// </summary>
    private void unpackwwwdata()
    {
        // Cleared first so that DATAOK is true afterwards only if this reply contained a <DATAOK>
        // tag, even when the reply is too short to parse.
        DATAOK = false;
        // A reply shorter than 10 characters is ignored completely, and DATAOK stays false.
        if (wwwbufflength < 10) return;
        wwwbuffpos = 0;
        try
        {
            // The loop exits only when wwwbuffpos reaches wwwbufflength or an exception is thrown.
            // Each call to getnexttagwwwdata therefore has to move wwwbuffpos forward.
            while (true)
            {
                if (wwwbuffpos >= wwwbufflength) break;
                // Loads the next wwwcurtag and wwwcurtagvalue pair. Every test below reads these
                // two fields.
                getnexttagwwwdata();
                // A <CLOSED> tag only shows the closed-game info. The rest of the reply is still
                // processed.
                if (wwwcurtag.Equals("<CLOSED>")) initinfogameclosed();
                if (wwwcurtag.Equals("<UID>")) UID = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<SALE>")) SALEactive = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<dbID>")) dbID = parselong(wwwcurtagvalue);
                // The player-name display is refreshed straight away, so a new name appears
                // without waiting for a menu change.
                if (wwwcurtag.Equals("<UNAME>"))
                {
                    gamedata.UserName = wwwcurtagvalue;
                    updateplayername();
                }
                if (wwwcurtag.Equals("<LID>")) gamedata.LoginID = wwwcurtagvalue;
                if (wwwcurtag.Equals("<LP>")) gamedata.LoginPassword = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Reveal>")) revealflag = parseint(wwwcurtagvalue);
                // savedata runs here, after LoginType is set. LID and LP values that arrive
                // earlier in the reply are already in gamedata and are saved with it. Values that
                // arrive later are held in gamedata but not saved by this call.
                if (wwwcurtag.Equals("<LIU>"))
                {
                    gamedata.LoginType = parseint(wwwcurtagvalue);
                    savedata();
                }
                // The shelf doll texture is rebuilt only when the doll number changes. Repeating
                // the same value costs nothing.
                if (wwwcurtag.Equals("<CDoll>"))
                {
                    int thisdoll = parseint(wwwcurtagvalue);
                    if (thisdoll != CurrentDoll)
                    {
                        CurrentDoll = thisdoll;
                        updatetexturemyshelfdoll();
                    }
                }
                if (wwwcurtag.Equals("<Dolls>")) DollsString = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Alert>")) { }
                if (wwwcurtag.Equals("<GID>")) GID = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<TITLE>")) listtitle = wwwcurtagvalue;
                // STATE values choose which screen or transition starts. Several of them call
                // initmainmenu, and NOTHINGNOTOKENS also opens the tokens info after the main
                // menu.
                if (wwwcurtag.Equals("<STATE>"))
                {
                    if (wwwcurtagvalue.Equals("STATSMENU")) inittransitionstats();
                    if (wwwcurtagvalue.Equals("MAINMENU"))
                    {
                        resetpingtimer();
                        turnoffopponentname();
                        initmainmenu();
                        checkinittransitionachv();
                    }
                    if (wwwcurtagvalue.Equals("COMPGAMESMENU")) initcompletedgamelistmenu();
                    if (wwwcurtagvalue.Equals("ACTIVEGAMESMENU")) initgamelistmenu();
                    if (wwwcurtagvalue.Equals("FINDMENU")) initfindmenu();
                    // The NOTHING-style states that set gamestate = gamestaterestore return to the
                    // state held in gamestaterestore rather than entering a new screen.
                    if (wwwcurtagvalue.Equals("NOTHING")) gamestate = gamestaterestore;
                    if (wwwcurtagvalue.Equals("LOGOUT"))
                    {
                        gamestate = gamestaterestore;
                        processlogout();
                    }
                    // A bad login sends the player back to the splash screen, passing true to
                    // initsplash.
                    if (wwwcurtagvalue.Equals("NOTHINGBADLOGIN")) initsplash(true);
                    if (wwwcurtagvalue.Equals("NOTHINGDOLL"))
                    {
                        updateshelfdollart();
                        gamestate = gamestaterestore;
                    }
                    if (wwwcurtagvalue.Equals("NOTHINGNOGAME")) initmainmenu();
                    if (wwwcurtagvalue.Equals("NOTHINGFRIENDLIST")) initgenlistFriends2();
                    if (wwwcurtagvalue.Equals("NOTHINGBADGAME")) initmainmenu();
                    if (wwwcurtagvalue.Equals("NOTHINGNOTREADY")) initmainmenu();
                    if (wwwcurtagvalue.Equals("NOTHINGNORANDOM")) initmainmenu();
                    // Opens the main menu first and then the tokens info, so the info is shown on
                    // top of the menu.
                    if (wwwcurtagvalue.Equals("NOTHINGNOTOKENS"))
                    {
                        initmainmenu();
                        initinfotokens2();
                    }
                    if (wwwcurtagvalue.Equals("NOTHINGACCEPTCHALLENGE")) initinfochallenge2();
                    if (wwwcurtagvalue.Equals("PLAY")) initgameplay();
                    if (wwwcurtagvalue.Equals("SWAP")) initplayswap();
                    if (wwwcurtagvalue.Equals("WINNER")) initTVwinner();
                    if (wwwcurtagvalue.Equals("LOSER")) initTVloser();
                    if (wwwcurtagvalue.Equals("SPGAME")) initsingleplayer();
                }
                if (wwwcurtag.Equals("<UnpackPins>")) unpackpinlocs();
                if (wwwcurtag.Equals("<YST>")) YouSpiritTarot = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<YouPins>"))
                {
                    youpins = parseint(wwwcurtagvalue);
                    drawyoupins = youpins;
                }
                if (wwwcurtag.Equals("<YouLocs>")) youlocs = wwwcurtagvalue;
                // Handles the local player's doll. The sprite is rebuilt only when the resolved
                // doll differs from player1doll.
                if (wwwcurtag.Equals("<YouDoll>"))
                {
                    youdoll = parseint(wwwcurtagvalue);
                    // Any received value that differs from CurrentDoll is replaced by CurrentDoll.
                    // The local doll therefore always follows CurrentDoll, for example set earlier
                    // in this reply by <CDoll>, whatever number the server sends here.
                    if (youdoll != CurrentDoll) youdoll = CurrentDoll;
                    if (youdoll != player1doll)
                    {
                        player1doll = youdoll;
                        // The old texture reference is dropped before loading the new one, so the
                        // Resources.UnloadUnusedAssets call below can release it once nothing else
                        // refers to it.
                        texturedolls[0] = null;
                        texturedolls[0] = Resources.Load<Texture2D>(texturedollnames[player1doll]);
                        // The sprite is pivoted at its centre (0.5, 0.5), covers the whole texture
                        // and uses 1 pixel per unit, so its world size in units equals the texture
                        // size in pixels.
                        pv = new Vector2(0.5f, 0.5f);
                        loc = new Rect(0, 0, texturedolls[0].width, texturedolls[0].height);
                        gobjDolls[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedolls[0], loc, pv, 1);
                        Resources.UnloadUnusedAssets();
                    }
                }
                // Same sprite rebuild as <YouDoll>, for the opponent, but the received value is
                // used as sent.
                if (wwwcurtag.Equals("<OppDoll>"))
                {
                    oppdoll = parseint(wwwcurtagvalue);
                    if (oppdoll != player2doll)
                    {
                        player2doll = oppdoll;

                        texturedolls[1] = null;
                        // Doll numbers at or above maxdollmodels have no entry to load, so the
                        // blacked-out doll texture is shown instead.
                        if (player2doll < maxdollmodels)
                            texturedolls[1] = Resources.Load<Texture2D>(texturedollnames[player2doll]);
                        else
                            texturedolls[1] = Resources.Load<Texture2D>("dolls/dollnew_blackedout");

                        pv = new Vector2(0.5f, 0.5f);
                        loc = new Rect(0, 0, texturedolls[1].width, texturedolls[1].height);
                        gobjDolls[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedolls[1], loc, pv, 1);
                        Resources.UnloadUnusedAssets();
                    }
                }
                if (wwwcurtag.Equals("<YouIDs>")) youids = wwwcurtagvalue;
                if (wwwcurtag.Equals("<YouXT>")) youextratime = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<YouLT>")) youlesstime = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<YouMA>")) youmoreanswers = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<YouLA>")) youlessanswers = parseint(wwwcurtagvalue);

                if (wwwcurtag.Equals("<OppName>")) oppname = wwwcurtagvalue;
                // The pin count is copied into drawopppins as well, in the same way <YouPins>
                // copies into drawyoupins.
                if (wwwcurtag.Equals("<OppPins>"))
                {
                    opppins = parseint(wwwcurtagvalue);
                    drawopppins = opppins;
                }
                if (wwwcurtag.Equals("<OppLocs>")) opplocs = wwwcurtagvalue;
                if (wwwcurtag.Equals("<OppIDs>")) oppids = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Wins>")) wins = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<Losses>")) losses = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<Pins>")) pins = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<Correct>")) correct = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<Wrong>")) wrong = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<DTok>")) dolltokens = parseint(wwwcurtagvalue);
                // The token alert is shown only to players who are not subscribed. Its title,
                // message, coins and button are all set here, so it does not depend on the
                // <Alert*> tags.
                if (wwwcurtag.Equals("<TokenAlert>") && !subscribed)
                {
                    alerttitle = "Game Token";
                    alertmessage = "You earned a new Game Token";
                    alertcoins = 0;
                    alertbutton = "Done";
                    initalertmessage();
                }

                if (wwwcurtag.Equals("<Coins>"))
                {
                    // A new coin total from the server resets coinsused to 0 before the stats
                    // display is refreshed.
                    coins = parseint(wwwcurtagvalue);
                    coinsused = 0;
                    updateplayerstats();
                }
                if (wwwcurtag.Equals("<Swaps>"))
                {
                    swaps = parseint(wwwcurtagvalue);
                    updateplayerstats();
                }
                if (wwwcurtag.Equals("<Skips>"))
                {
                    skips = parseint(wwwcurtagvalue);
                    updateplayerstats();
                }
                if (wwwcurtag.Equals("<Tokens>"))
                {
                    tokens = parseint(wwwcurtagvalue);
                    updateplayerstats();
                }
                // Any non-zero NOADS value turns ads off. A value of 0 changes nothing here and
                // does not turn ads back on.
                if (wwwcurtag.Equals("<NOADS>"))
                {
                    noads = parseint(wwwcurtagvalue);
                    if (noads != 0) turnADSoff();
                }
                if (wwwcurtag.Equals("<UNLT>"))
                {
                    unlimitedtokens = parseint(wwwcurtagvalue);
                    updateplayerstats();
                }
                // Stores the token time as a long and then calls managetokentimer, which works
                // with the updated value.
                if (wwwcurtag.Equals("<TokenTime>"))
                {
                    tokentime = parselong(wwwcurtagvalue);
                    managetokentimer();
                }
                // The friend start link also becomes the "again" start link. This holds only until
                // the next <FrndSt> tag.
                if (wwwcurtag.Equals("<FrndSt>"))
                {
                    friendstartlink = wwwcurtagvalue;
                    againstartlink = friendstartlink;
                }
                if (wwwcurtag.Equals("<FBSt>")) FBstartlink = wwwcurtagvalue;

                if (wwwcurtag.Equals("<FBadd>")) FBaddlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FBrep>")) FBsharelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<RndSt>")) randomstartlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FindFrnd>")) findfriendlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Feed>")) feedbacklink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<LO>")) logoutlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<RegPush>")) registerpushlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Rename>")) renamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SetDoll>")) setdolllink = wwwcurtagvalue;

                if (wwwcurtag.Equals("<AddFrnd>")) addfriendlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<RemFrnd>")) removefriendlink = wwwcurtagvalue;

                if (wwwcurtag.Equals("<Code>")) submitcodelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Video>")) videowatchedlink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GameList>")) activegamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CompList>")) completegamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<PCred>")) purchasecreditslink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<PTok>")) purchasetokenslink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<PDoll>")) purchasedolllink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<PSub>")) purchasesublink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Ping>")) pingserverlink = wwwcurtagvalue;

                if (wwwcurtag.Equals("<New>")) NewBoard = parseint(wwwcurtagvalue);
                // initpassedquestion runs as soon as this tag is read. Any board data that comes
                // later in the reply is not yet in place when it runs.
                if (wwwcurtag.Equals("<Pass>"))
                {
                    PassQuestion = parseint(wwwcurtagvalue);
                    initpassedquestion();
                }
                if (wwwcurtag.Equals("<ProgressLink>")) progressgamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SwapLink>")) swapgamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<PassLink>")) passgamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SkipLink>")) skipgamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SaveGameLink>")) savegamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<StLink>")) statslink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<MistakeLink>")) mistakegamelink = wwwcurtagvalue;

                if (wwwcurtag.Equals("<SpecialTitle>")) specialtitle = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SpecialMsg>")) specialmsg = wwwcurtagvalue;
                if (wwwcurtag.Equals("<ForceTitle>")) forcetitle = wwwcurtagvalue;
                if (wwwcurtag.Equals("<ForceMsg>")) forcemsg = wwwcurtagvalue;
                if (wwwcurtag.Equals("<LoseTurnLink>")) loseturngamelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Decline>")) declinelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SPC>")) speciallink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<ACCH>")) acceptchallenges = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<ALink>")) reportachievelink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Achv0>")) achvtitle = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Achv1>")) achvstring = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Achv2>")) achvcoins = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<Achv3>")) achvFBstring = wwwcurtagvalue;
                if (wwwcurtag.Equals("<Achv4>")) achvflag = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<AlertT>")) alerttitle = wwwcurtagvalue;
                if (wwwcurtag.Equals("<AlertM>")) alertmessage = wwwcurtagvalue;
                if (wwwcurtag.Equals("<AlertC>")) alertcoins = parseint(wwwcurtagvalue);
                // Only <AlertB> opens the alert. <AlertT>, <AlertM> and <AlertC> only store their
                // values, so they must come before <AlertB> to be shown in the same alert.
                if (wwwcurtag.Equals("<AlertB>"))
                {
                    alertbutton = wwwcurtagvalue;
                    initalertmessage();
                }
                // Each list entry's fields are written at index listCount, and <ListNext> moves to
                // the next slot. For example, Reset, Name A, Next, Name B, Next leaves listCount
                // at 2, with entries in slots 0 and 1.
                if (wwwcurtag.Equals("<ListReset>"))
                {
                    listCount = 0;
                    listPos = 0;
                }
                // These index tags are not bounded against the array length.
                if (wwwcurtag.Equals("<ListName>")) listName[listCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<ListLink>")) listLink[listCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<ListNext>")) listCount++;

                // The find list uses the same listCount, listPos and listName as the general list,
                // so a find reply replaces that list's contents.
                if (wwwcurtag.Equals("<FindListReset>"))
                {
                    listCount = 0;
                    listPos = 0;
                }
                if (wwwcurtag.Equals("<FindName>")) listName[listCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FindID>")) listID[listCount] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<FindDoll>")) listDoll[listCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<FindListNext>")) listCount++;

                if (wwwcurtag.Equals("<AC1>")) ac1 = wwwcurtagvalue;
                if (wwwcurtag.Equals("<AC2>")) ac2 = wwwcurtagvalue;
                if (wwwcurtag.Equals("<AC3>")) ac3 = wwwcurtagvalue;
                if (wwwcurtag.Equals("<AC4>")) ac4 = wwwcurtagvalue;
                if (wwwcurtag.Equals("<AC5>")) ac5 = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GameReady>")) gamesready = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<GRLink>")) gamesreadylink = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GameListReset>"))
                {
                    gamelistCount = 0;
                    gamelistPos = 0;
                }
                // The count is capped at 99. In a reply with more than 100 games, every entry from
                // the hundredth onward writes over slot 99. For example, 150 Next tags leave
                // gamelistCount at 99.
                if (wwwcurtag.Equals("<GameListNext>"))
                {
                    gamelistCount++;
                    if (gamelistCount >= 100) gamelistCount = 99;
                }
                // <GLN> is a shorter form of <GameListNext> with the same cap.
                if (wwwcurtag.Equals("<GLN>"))
                {
                    gamelistCount++;
                    if (gamelistCount >= 100) gamelistCount = 99;
                }
                // Per-game fields go into the slot at gamelistCount. This is the slot that the
                // following Next tag will advance past.
                if (wwwcurtag.Equals("<GON>")) gamelistOppName[gamelistCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GPins1>")) gamelistYouScore[gamelistCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<GPins2>")) gamelistOppScore[gamelistCount] = parseint(wwwcurtagvalue);
                // gamelistID is two-dimensional. Column 0 takes <GID1> and column 1 takes <GID2>
                // for the same game slot.
                if (wwwcurtag.Equals("<GID1>")) gamelistID[gamelistCount, 0] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<GID2>")) gamelistID[gamelistCount, 1] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<GIDG>")) gamelistGID[gamelistCount] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<GCat>")) gamelistCat[gamelistCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GName>")) gamelistName[gamelistCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GLink>")) gamelistLink[gamelistCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<GTC>")) gamelistTurnCount[gamelistCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CHA>")) gamelistChallenge[gamelistCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<GReady>")) gamelistReady[gamelistCount] = parseint(wwwcurtagvalue);
                // Completed games use their own counter with the same reset, advance and cap-at-99
                // pattern as the active game list.
                if (wwwcurtag.Equals("<CompListReset>"))
                {
                    complistCount = 0;
                    complistPos = 0;
                }
                if (wwwcurtag.Equals("<CompListNext>"))
                {
                    complistCount++;
                    if (complistCount >= 100) complistCount = 99;
                }
                // For two-column fields such as IDs, names and scores, column 0 holds the first
                // value of the pair and column 1 the second, in the slot at complistCount.
                if (wwwcurtag.Equals("<CompID1>")) complistID[complistCount, 0] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CompID2>")) complistID[complistCount, 1] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CompName1>")) complistName[complistCount, 0] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CompName2>")) complistName[complistCount, 1] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CompPins1>")) complistScore[complistCount, 0] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CompPins2>")) complistScore[complistCount, 1] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CompCat>")) complistCat[complistCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CompWin>")) complistWinID[complistCount] = parselong(wwwcurtagvalue);

                // <CGLN> and the <CG*> tags below are short forms of <CompListNext> and the
                // <Comp*> field tags. They write to the same arrays and the same counter.
                if (wwwcurtag.Equals("<CGLN>"))
                {
                    complistCount++;
                    if (complistCount >= 100) complistCount = 99;
                }
                if (wwwcurtag.Equals("<CGID1>")) complistID[complistCount, 0] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CGID2>")) complistID[complistCount, 1] = parselong(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CGN1>")) complistName[complistCount, 0] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CGN2>")) complistName[complistCount, 1] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CGP1>")) complistScore[complistCount, 0] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CGP2>")) complistScore[complistCount, 1] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CGC>")) complistCat[complistCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CGW>")) complistWinID[complistCount] = parselong(wwwcurtagvalue);

                // Friends reset only friendCount. Entries beyond the new count are left in the
                // arrays.
                if (wwwcurtag.Equals("<ResetFrnd>"))
                {
                    friendCount = 0;
                }
                // friendCount has no cap here, unlike the game lists.
                if (wwwcurtag.Equals("<NextFrnd>")) friendCount++;
                if (wwwcurtag.Equals("<FrndID>")) friendID[friendCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FrndName>")) friendName[friendCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FrndDoll>")) friendDoll[friendCount] = parseint(wwwcurtagvalue);


                // <NF>, <FID>, <FN> and <FD> are short forms of the friend tags above and share
                // friendCount.
                if (wwwcurtag.Equals("<NF>")) friendCount++;
                if (wwwcurtag.Equals("<FID>")) friendID[friendCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FN>")) friendName[friendCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<FD>")) friendDoll[friendCount] = parseint(wwwcurtagvalue);

                // Category backgrounds follow the same reset, write, next pattern. <CBN> and <CB>
                // are the short forms.
                if (wwwcurtag.Equals("<CatBackReset>"))
                {
                    catBackCount = 0;
                }
                if (wwwcurtag.Equals("<CatBackNext>")) catBackCount++;
                if (wwwcurtag.Equals("<CatBack>")) catBackIDs[catBackCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CBN>")) catBackCount++;
                if (wwwcurtag.Equals("<CB>")) catBackIDs[catBackCount] = parseint(wwwcurtagvalue);

                // Each category menu entry has an ID, link, category and name, all written at
                // catMenuCount. <CLN> and <CL0> to <CL3> are the short forms.
                if (wwwcurtag.Equals("<CatListReset>"))
                {
                    catMenuCount = 0;
                }
                if (wwwcurtag.Equals("<CatListNext>")) catMenuCount++;
                if (wwwcurtag.Equals("<CLN>")) catMenuCount++;
                if (wwwcurtag.Equals("<CatList0>")) catMenuIDs[catMenuCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CatList1>")) catMenuLinks[catMenuCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CatList2>")) catMenuCats[catMenuCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CatList3>")) catMenuNames[catMenuCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<CL0>")) catMenuIDs[catMenuCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CL1>")) catMenuLinks[catMenuCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CL2>")) catMenuCats[catMenuCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<CL3>")) catMenuNames[catMenuCount] = wwwcurtagvalue;

                if (wwwcurtag.Equals("<Cat>"))
                {
                    currentgamecategory = wwwcurtagvalue;
                }
                if (wwwcurtag.Equals("<WinPins>")) currentgamewinpins = parseint(wwwcurtagvalue);
                // A board reset restarts both spot counters and puts currentgamewinpins back to 9.
                // A <WinPins> tag therefore needs to come after <ResetBoard> to take effect.
                if (wwwcurtag.Equals("<ResetBoard>"))
                {
                    QCount = 0;
                    WCount = 0;
                    currentgamewinpins = 9;
                }
                // The status value is used as an index into texturepotion, so it picks which
                // potion sprite appears at spot QCount.
                if (wwwcurtag.Equals("<SpotStatus>") || wwwcurtag.Equals("<SS>"))
                {
                    SpotStatus[QCount] = parseint(wwwcurtagvalue);
                    pv = new Vector2(0.0f, 1.0f);
                    // The sprite rectangle is taken from texturepotion[1]'s size, whatever status
                    // is chosen. The pivot (0, 1) anchors the sprite at its top-left corner.
                    loc = new Rect(0, 0, texturepotion[1].width, texturepotion[1].height);
                    gobjPotion[QCount].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepotion[SpotStatus[QCount]], loc, pv, 1);
                }
                if (wwwcurtag.Equals("<SpotType>") || wwwcurtag.Equals("<ST>")) SpotType[QCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<SpotQ>") || wwwcurtag.Equals("<SQ>")) Question[QCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SpotA>") || wwwcurtag.Equals("<SA>")) Answer[QCount] = wwwcurtagvalue;
                // Each wrong answer fills the next column of row QCount. For example, three <SW>
                // tags fill Wrong[QCount, 0] to Wrong[QCount, 2] and leave WCount at 3.
                if (wwwcurtag.Equals("<SpotW>") || wwwcurtag.Equals("<SW>"))
                {
                    Wrong[QCount, WCount] = wwwcurtagvalue;
                    WCount++;
                }
                // Moves to the next spot and restarts its wrong-answer column count. Tags for a
                // spot must therefore come before its <NS>.
                if (wwwcurtag.Equals("<NextSpot>") || wwwcurtag.Equals("<NS>"))
                {
                    QCount++;
                    WCount = 0;
                }
                // The single-player board uses the same QCount and WCount counters but writes into
                // SPdata. This reset does not change currentgamewinpins.
                if (wwwcurtag.Equals("<ResetBoardSP>"))
                {
                    QCount = 0;
                    WCount = 0;
                }
                // Same sprite update as <SpotStatus>, with the texture index taken from
                // SPdata.SpotStatus.
                if (wwwcurtag.Equals("<SpotStatusSP>"))
                {
                    SPdata.SpotStatus[QCount] = parseint(wwwcurtagvalue);
                    pv = new Vector2(0.0f, 1.0f);
                    loc = new Rect(0, 0, texturepotion[1].width, texturepotion[1].height);
                    gobjPotion[QCount].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepotion[SPdata.SpotStatus[QCount]], loc, pv, 1);
                }
                if (wwwcurtag.Equals("<SpotTypeSP>")) SPdata.SpotType[QCount] = parseint(wwwcurtagvalue);
                if (wwwcurtag.Equals("<SpotQSP>")) SPdata.Question[QCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SpotASP>")) SPdata.Answer[QCount] = wwwcurtagvalue;
                if (wwwcurtag.Equals("<SpotWSP>"))
                {
                    SPdata.Wrong[QCount, WCount] = wwwcurtagvalue;
                    WCount++;
                }
                if (wwwcurtag.Equals("<NextSpotSP>"))
                {
                    QCount++;
                    WCount = 0;
                }
                if (wwwcurtag.Equals("<WSCOM>"))
                {
                    // Puts the command into the first of 64 slots whose WSready is 0, marks that
                    // slot busy and records its index in wspush. If no slot is free, nothing is
                    // queued and wspush keeps its earlier value.
                    for (int c = 0; c < 64; c++) if (WSready[c] == 0)
                        {
                            wspush = c;
                            WSready[wspush] = 1;
                            WScom[wspush] = wwwcurtagvalue;
                            break;
                        }
                }
                // The data goes to the slot in wspush, so it attaches to the most recent <WSCOM>
                // and must come after that command.
                if (wwwcurtag.Equals("<WSDATA>"))
                {
                    WSdata[wspush] = wwwcurtagvalue;
                }

                if (wwwcurtag.Equals("<PAS>")) pinsactiveshort = parseint(wwwcurtagvalue);
                // The tag marks the reply as complete. Any tags read after it are still applied.
                if (wwwcurtag.Equals("<DATAOK>"))
                {
                    DATAOK = true;
                }
            }
        }
        catch (Exception e)
        {
            // Any exception ends parsing at the failing tag. Changes made by earlier tags remain,
            // and DATAOK stays false unless <DATAOK> had already been read.
            print("error:" + e);
        }
    }
}
