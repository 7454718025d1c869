/*
 * Holds the shared state of the maingame MonoBehaviour, which also implements Unity IAP's
 * IStoreListener. It covers server endpoints and per-request link strings, integer codes for
 * frame, menu, info, hint, purchase, result and question actions, screen positions and depth
 * layers, and parallel arrays for frames, digits, plaques, pins and lists, along with texts and
 * asset names. Other parts of the partial class read and write these fields directly, so the codes
 * and array sizes bind them together. Unity serializes the supported public fields, and values
 * saved in a scene or prefab replace these initializers when the component loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener
{
    public bool liveweb = true;
    public string version = "v 1.0.6";
    public string GOOGLEKEY = "GOOGLE_PLAY_LICENSE_KEY_PLACEHOLDER";
    /// <summary>
    /// Holds 16 message slots, so any index from 16 upward throws IndexOutOfRangeException rather
    /// than growing the array.
    /// </summary>
    public string[] websocketmsgs = new string[16];
    /// <summary>
    /// The three websocket status codes are 1, 2 and 3, so an int status left at its default of 0
    /// matches none of them until something assigns it.
    /// </summary>
    public int websocketstatusconnecting = 1;
    public int websocketstatusconnected = 2;
    public int websocketstatuserror = 3;
    /// <summary>
    /// Starts as an empty list rather than null, so code can add to it, count it or iterate it
    /// before any notification has been received.
    /// </summary>
    public List<UTNotifications.ReceivedNotification> m_receivedNotifications = new List<UTNotifications.ReceivedNotification>();
    /// <summary>
    /// The four scheduled-notification ids are distinct (1 to 4); giving two notifications the same
    /// value would make them indistinguishable by id.
    /// </summary>
    public int ScheduledNotificationId1 = 1;
    public int ScheduledNotificationId2 = 2;
    public int ScheduledNotificationId3 = 3;
    public int ScheduledNotificationId4 = 4;
    /// <summary>
    /// These message strings start empty rather than null, so length checks and concatenation on
    /// them work before anything assigns them.
    /// </summary>
    public string specialtitle = string.Empty;
    public string specialmsg = string.Empty;
    public string forcetitle = string.Empty;
    public string forcemsg = string.Empty;
    public string errormsg = string.Empty;
    /// <summary>
    /// Five separate input-code strings, each starting empty, rather than one array; code that
    /// clears or joins them has to name all five.
    /// </summary>
    public string strinputcode1 = string.Empty;
    public string strinputcode2 = string.Empty;
    public string strinputcode3 = string.Empty;
    public string strinputcode4 = string.Empty;
    public string strinputcode5 = string.Empty;
    /// <summary>
    /// Starts with a visible default instead of an empty string, so a name can be displayed before
    /// the player enters one.
    /// </summary>
    public string strinputname = "No Name";
    /// <summary>
    /// The slow interval is twice the normal one (30 against 15). Both are long, so they compare
    /// against long-valued counters without a cast.
    /// </summary>
    public long pinginterval = 15L;
    public long pingintervalslow = 30L;
    /// <summary>
    /// The TIME ENCHANT and TIME CURSE hint texts in hintstringsdesc both quote 5 seconds, which
    /// matches extratime and lesstime here. Changing either number leaves those texts out of step
    /// with it.
    /// </summary>
    public int maxanswertime = 25;
    public int extratime = 5;
    public int lesstime = 5;
    public string PushID = string.Empty;
    /// <summary>
    /// Websocket endpoint on the same host and port as the HTTP endpoints below, but on its own
    /// path and scheme.
    /// </summary>
    public string gameurlWS = "ws://www.game-server.example:8080/TriviaVoodoo/websocketServerEndpoint";
    /// <summary>
    /// Each HTTP endpoint ends with a VER parameter built from versionstr. An instance field
    /// initializer cannot read other instance members, so versionstr has to be static or const. The
    /// four strings differ only in their action value, and they are built once when the object is
    /// constructed, so a later change to versionstr does not reach them.
    /// </summary>
    public string gameurl = string.Concat("http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=2000&VER=", versionstr);
    public string gameurlRM = string.Concat("http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=2001&VER=", versionstr);
    public string gameurlFB = string.Concat("http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=2002&VER=", versionstr);
    public string gameurlSP = string.Concat("http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=3000&VER=", versionstr);
    public string currenturl = string.Empty;
    public string FBID = string.Empty;
    public string FBFNAME = string.Empty;
    public string FBEMAIL = string.Empty;
    /// <summary>
    /// Fixed capacity of 10,000 chars; any write at index 10000 or above throws instead of growing
    /// the buffer.
    /// </summary>
    public char[] wwwbuff = new char[10000];
    /// <summary>
    /// Color components run from 0 to 1 in RGBA order. Most text colors here start equal at 0.32,
    /// 0.261, 0.132, but Color is a struct and each field holds its own copy. Restyling one kind of
    /// text therefore means changing only that field.
    /// </summary>
    public Color nametextcolor = new Color(0.32f, 0.261f, 0.132f, 1f);
    public Color hinttextcolor = new Color(0.32f, 0.261f, 0.132f, 1f);
    public Color infotextcolor = new Color(0.32f, 0.261f, 0.132f, 1f);
    public Color netbuttontextcolor = new Color(0.32f, 0.261f, 0.132f, 1f);
    public Color dollbuttontextcolor = new Color(0.32f, 0.261f, 0.132f, 1f);
    public Color infoboardtextcolor = new Color(1f, 1f, 1f, 1f);
    public Color cattextcolor = new Color(0.32f, 0.261f, 0.132f, 1f);
    /// <summary>
    /// The win/lose pair differs from the shared text color above: the plain and highlight variants
    /// use distinct green-leaning values, and the highlight is the lighter of the two on every
    /// channel.
    /// </summary>
    public Color winlosetextcolor = new Color(0.1f, 0.14f, 0.076f, 1f);
    public Color winloseHLtextcolor = new Color(0.38f, 0.445f, 0.214f, 1f);
    public Color hintpopupcolor = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Login type codes run from 1 to 3 and are compared only against each other, so the default
    /// int value 0 means no login type has been chosen.
    /// </summary>
    public int LoginTypeRM = 1;
    public int LoginTypeFB = 2;
    public int LoginTypeFBadd = 3;
    /// <summary>
    /// The frame action codes form one value space: 1 to 8, 10 to 76 and 138 to 145, with 9 unused
    /// and no repeats. They overlap the menu, info, hint and net alert action codes, so
    /// frameactionmusic and infoactionrename are both 2. A stored action value must only be
    /// compared against constants from its own family.
    /// </summary>
    public int frameactionsound = 1;
    public int frameactionmusic = 2;
    public int frameactionoptionsdone = 3;
    public int frameactionplaydone = 4;
    public int frameactionrandom = 5;
    public int frameactionchallengeFB = 6;
    public int frameactionchallengefriend = 7;
    public int frameactionselectplaylist = 8;
    public int frameactionactivegames = 10;
    public int frameactiongamelistdone = 11;
    public int frameactionselectgamelist = 12;
    public int frameactiongamelistmore = 13;
    public int frameactiongamelistback = 14;
    public int frameactioncatlist2done = 15;
    public int frameactioncatlist2more = 16;
    public int frameactioncatlist2back = 17;
    public int frameactionselectcatlist2 = 18;
    public int frameactiontestlogin = 19;
    public int frameactiontestlogin2 = 20;
    public int frameactiongameready = 21;
    public int frameactionclutter = 22;
    public int frameactionfriendlistdone = 23;
    public int frameactionfriendlistmore = 24;
    public int frameactionfriendlistback = 25;
    public int frameactiontitle = 26;
    public int frameactionrename = 27;
    public int frameactiongameinfo = 28;
    public int frameactionsavegame = 29;
    public int frameactioncompletegames = 30;
    public int frameactioncompletedgamelistdone = 31;
    public int frameactioncompletedgamelistmore = 32;
    public int frameactioncompletedgamelistback = 33;
    public int frameactionselectcompgame = 34;
    public int frameactionresethints = 35;
    public int frameactionpurchase10 = 36;
    public int frameactionpurchase25 = 37;
    public int frameactionautopins = 38;
    public int frameactiondollstoredone = 39;
    public int frameactiondollstoremore = 40;
    public int frameactiondollstoreback = 41;
    public int frameactionselectdoll = 42;
    public int frameactionfindfriend = 43;
    public int frameactionfindtoplay = 44;
    public int frameactionfindfriendmore = 45;
    public int frameactionfindfriendback = 46;
    public int frameactionaddfindfriend = 47;
    public int frameactionsubscribe = 48;
    public int frameactionvideoad = 49;
    public int frameactionstatsdone = 50;
    public int frameactionpurchase100 = 51;
    public int frameactionpurchasetokens5 = 52;
    public int frameactionmanagefriends = 53;
    public int frameactionsubmitcode = 54;
    public int frameactionhelp = 55;
    public int frameactionpurchase20 = 56;
    public int frameactionpurchase50 = 57;
    public int frameactionpurchase400 = 58;
    public int frameactionpurchase1000 = 59;
    public int frameactionlogout = 60;
    public int frameactionfeedback = 61;
    public int frameactionacceptchallengeson = 62;
    public int frameactionacceptchallengesoff = 63;
    public int frameactionpurchasetokens25 = 64;
    public int frameactionpurchasetokens100 = 65;
    public int frameactionpurchaseremoveads = 66;
    public int frameactionpurchasetokensunlimited = 67;
    public int frameactionrestorepurchases = 68;
    /// <summary>
    /// The two game-length choices are adjacent values (69, 70), followed by their confirm action
    /// at 71.
    /// </summary>
    public int frameactionselectgamelength0 = 69;
    public int frameactionselectgamelength1 = 70;
    public int frameactiongamelengthdone = 71;
    /// <summary>
    /// The five newer coin purchase actions take 72 to 76, separate from the older purchase actions
    /// at 36, 37, 51 and 56 to 59, so each pack can be told apart.
    /// </summary>
    public int frameactionpurchase50new = 72;
    public int frameactionpurchase100new = 73;
    public int frameactionpurchase200new = 74;
    public int frameactionpurchase800new = 75;
    public int frameactionpurchase2000new = 76;
    /// <summary>
    /// The generic list, friend selection and remove-friend actions restart at 138, leaving 77 to
    /// 137 free. A new frame action must take a value not already used in this block.
    /// </summary>
    public int frameactiongenlistdone = 138;
    public int frameactionselectgenlist = 139;
    public int frameactiongenlistmore = 140;
    public int frameactiongenlistback = 141;
    public int frameactionselectfriend = 142;
    public int frameactionselectFBfriend = 143;
    public int frameactionselectRNDfriend = 144;
    public int frameactionremovefriend = 145;
    /// <summary>
    /// Eleven x,y rows. The first eight hold fractions below 1 and the last three repeat 192, 576.
    /// Unity does not serialize two-dimensional arrays, so these values always come from this
    /// initializer and never from a saved scene.
    /// </summary>
    public float[,] clutteroffsets = new float[,] { { 0.6f, 0.88f }, { 0.61f, 0.96f }, { 0.49f, 0.95f }, { 0.503f, 0.747f }, { 0.397f, 0.555f }, { 0.64f, 0.946f }, { 0.346f, 0.588f }, { 0.267f, 0.955f }, { 192f, 576f }, { 192f, 576f }, { 192f, 576f } };
    /// <summary>
    /// Twelve rows, one more than clutteroffsets. From row 2 on, each row equals the clutteroffsets
    /// row one index lower: dolloffsets[3] and clutteroffsets[2] are both 0.49, 0.95. Rows 0 and 1
    /// have no counterpart there.
    /// </summary>
    public float[,] dolloffsets = new float[,] { { 0.61f, 0.57f }, { 0.63f, 0.889f }, { 0.61f, 0.96f }, { 0.49f, 0.95f }, { 0.503f, 0.747f }, { 0.397f, 0.555f }, { 0.64f, 0.946f }, { 0.346f, 0.588f }, { 0.267f, 0.955f }, { 192f, 576f }, { 192f, 576f }, { 192f, 576f } };
    /// <summary>
    /// Three x,y rows, the same count as dollbuttonstring, dollbuttonxloc, dollbuttonyloc,
    /// gobjDollButton and texturedollbuttons.
    /// </summary>
    public float[,] dollbuttonlocs = new float[,] { { 350f, 900f }, { 1050f, 900f }, { 630f, 900f } };
    /// <summary>
    /// Six x,y rows, matching the six entries of gobjShelfDolls.
    /// </summary>
    public float[,] dollframeslocs = new float[,] { { 450f, 334f }, { 354f, 652f }, { 630f, 800f }, { 750f, 444f }, { 1002f, 186f }, { 1050f, 636f } };
    public float[] dollbuttonxloc = new float[3];
    public float[] dollbuttonyloc = new float[3];
    /// <summary>
    /// Six pairs that link into two chains: 7-1-8-2 in rows 0 to 2 and 4-5-3-6 in rows 3 to 5.
    /// Within each chain, a row's second value is the next row's first. pinquad groups exactly
    /// those row indices.
    /// </summary>
    public int[,] pinids = new int[,] { { 7, 1 }, { 1, 8 }, { 8, 2 }, { 4, 5 }, { 5, 3 }, { 3, 6 } };
    /// <summary>
    /// Two groups of three indices, 0 to 2 and 3 to 5, which together cover every row of pinids
    /// once.
    /// </summary>
    public int[,] pinquad = new int[,] { { 0, 1, 2 }, { 3, 4, 5 } };
    /// <summary>
    /// Nine rows of sign pairs with every value either -1 or 1. The row count matches texturepins
    /// and the first dimension of pinlifexloc and gobjPinLife.
    /// </summary>
    public int[,] pinflipsprestab = new int[,] { { -1, 1 }, { -1, -1 }, { 1, 1 }, { 1, 1 }, { 1, 1 }, { 1, -1 }, { -1, 1 }, { -1, 1 }, { 1, 1 } };
    /// <summary>
    /// Frame type values are not unique: done and gamereadytoplay are both 10; more, back and
    /// savegame are all 13; gameready and rename are both 7; friend and store2 are both 6;
    /// gamenotready and challenges are both 16. Code comparing a frame type against these constants
    /// cannot tell same-valued names apart.
    /// </summary>
    public int frametypesoundmusic = 5;
    public int frametypecatplay = 15;
    public int frametypecatmore = 17;
    public int frametypecatdone = 14;
    public int frametypegamereadytoplay = 10;
    public int frametypetitle = 8;
    public int frametypeplay = 9;
    public int frametypedone = 10;
    public int frametypemore = 13;
    public int frametypeback = 13;
    public int frametypegameready = 7;
    public int frametypegamenotready = 16;
    public int frametyperename = 7;
    public int frametypeinfo = 12;
    public int frametypenetalert = 11;
    public int frametypesavegame = 13;
    public int frametypestore1 = 18;
    public int frametypefriend = 6;
    public int frametypealert = 19;
    public int frametypefb = 20;
    public int frametypestore2 = 6;
    public int frametypecatcomingsoon = 21;
    public int frametypechallenges = 16;
    public int frametypesale = 22;
    /// <summary>
    /// Starts at -1, which no assigned id in this file uses, so code can test it to see whether a
    /// player id has been set.
    /// </summary>
    public int UID = -1;
    /// <summary>
    /// Every link string starts empty and holds no request link until it is assigned; a request
    /// built from an unassigned link has nothing to go to.
    /// </summary>
    public string registerpushlink = string.Empty;
    public string friendmenulink = string.Empty;
    public string friendstartlink = string.Empty;
    public string againstartlink = string.Empty;
    public string FBstartlink = string.Empty;
    public string FBaddlink = string.Empty;
    public string FBsharelink = string.Empty;
    public string findfriendlink = string.Empty;
    public string feedbacklink = string.Empty;
    public string logoutlink = string.Empty;
    public string randomstartlink = string.Empty;
    public string renamelink = string.Empty;
    public string gamesreadylink = string.Empty;
    public string setdolllink = string.Empty;
    public string addfriendlink = string.Empty;
    public string removefriendlink = string.Empty;
    public string submitcodelink = string.Empty;
    public string videowatchedlink = string.Empty;
    public string activegamelink = string.Empty;
    public string completegamelink = string.Empty;
    public string purchasecreditslink = string.Empty;
    public string purchasetokenslink = string.Empty;
    public string purchasedolllink = string.Empty;
    public string purchasesublink = string.Empty;
    public string pingserverlink = string.Empty;
    public string progressgamelink = string.Empty;
    public string mistakegamelink = string.Empty;
    public string loseturngamelink = string.Empty;
    public string reportachievelink = string.Empty;
    public string declinelink = string.Empty;
    public string speciallink = string.Empty;
    public string swapgamelink = string.Empty;
    public string skipgamelink = string.Empty;
    public string passgamelink = string.Empty;
    public string savegamelink = string.Empty;
    public string statslink = string.Empty;
    /// <summary>
    /// Two different visible-count limits, 6 and 8, both far below the 100 rows the list arrays
    /// hold, so a list can store many more entries than one screen shows.
    /// </summary>
    public int listshowmax = 6;
    public int listMaxShow = 8;
    /// <summary>
    /// listName, listLink, listID, listDoll and listReady are parallel arrays of 100 rows, so one
    /// row index selects every fact about one entry, and a row must be written in all five to stay
    /// consistent.
    /// </summary>
    public string[] listName = new string[100];
    public string[] listLink = new string[100];
    public long[] listID = new long[100];
    public int[] listDoll = new int[100];
    public int[] listReady = new int[100];
    public int gamelistshowmax = 6;
    /// <summary>
    /// The gamelist arrays are parallel at 100 rows. gamelistID has a second dimension of 2, so it
    /// holds two ids per game row where gamelistGID holds one.
    /// </summary>
    public string[] gamelistName = new string[100];
    public string[] gamelistOppName = new string[100];
    public string[] gamelistCat = new string[100];
    public string[] gamelistLink = new string[100];
    public long[] gamelistGID = new long[100];
    public long[,] gamelistID = new long[100, 2];
    public int[] gamelistReady = new int[100];
    public int[] gamelistYouScore = new int[100];
    public int[] gamelistOppScore = new int[100];
    public int[] gamelistTurnCount = new int[100];
    public int[] gamelistChallenge = new int[100];
    /// <summary>
    /// The FBfriend arrays hold 100 rows, but friendName, friendID and friendDoll below hold only
    /// 50. An index copied from a 100-row list into the friend arrays must stay below 50.
    /// </summary>
    public string[] FBfriendName = new string[100];
    public string[] FBfriendID = new string[100];
    public string[] friendName = new string[50];
    public string[] friendID = new string[50];
    public int[] friendDoll = new int[50];
    /// <summary>
    /// The game start type codes run from 1 to 3 and overlap the login type values, so they must
    /// only be compared with each other.
    /// </summary>
    public int gamestarttypefriend = 1;
    public int gamestarttypeFB = 2;
    public int gamestarttypeagain = 3;
    public int genlistshowmax = 6;
    /// <summary>
    /// genName and genID are parallel string arrays of 100 rows, paired by index.
    /// </summary>
    public string[] genName = new string[100];
    public string[] genID = new string[100];
    public int complistshowmax = 6;
    /// <summary>
    /// The complist name, score and id arrays carry two columns per row, while complistCat and
    /// complistWinID keep one value per row. All five share the 100-row index.
    /// </summary>
    public string[,] complistName = new string[100, 2];
    public int[,] complistScore = new int[100, 2];
    public long[,] complistID = new long[100, 2];
    public string[] complistCat = new string[100];
    public long[] complistWinID = new long[100];
    public int catlistshowmax = 6;
    /// <summary>
    /// The category list and category menu arrays hold 64 rows each, so category indexes run from 0
    /// to 63.
    /// </summary>
    public string[] catlistName = new string[64];
    public int[] catlistLink = new int[64];
    public int[] catlistCat = new int[64];
    public int[] catMenuIDs = new int[64];
    public int[] catMenuLinks = new int[64];
    public int[] catMenuCats = new int[64];
    public string[] catMenuNames = new string[64];
    public int[] catBackIDs = new int[64];
    /// <summary>
    /// Both player doll indexes start at -1, which is outside every doll array range, until real
    /// doll indexes are assigned.
    /// </summary>
    public int player1doll = -1;
    public int player2doll = -1;
    /// <summary>
    /// Each side keeps 16 pin slots: an x,y pair in the locs array, an id in the idvals array and
    /// an image index, with parallel arrays for the opponent. gobjPins mirrors this with two rows
    /// of 16.
    /// </summary>
    public int[,] youlocsvals = new int[16, 2];
    /// <summary>
    /// youids and oppids are plain strings, kept alongside the int arrays rather than inside them,
    /// and they start empty.
    /// </summary>
    public string youids = string.Empty;
    public int[] youidvals = new int[16];
    public int[] youpinimage = new int[16];
    public int[,] opplocsvals = new int[16, 2];
    public string oppids = string.Empty;
    public int[] oppidvals = new int[16];
    public int[] opppinimage = new int[16];
    public string challengemessage = string.Empty;
    public string winnermessage = string.Empty;
    public string defeatmessage = string.Empty;
    /// <summary>
    /// The maximum widths for question and alert text differ (575 and 475), so the same string can
    /// fit one box and overflow the other.
    /// </summary>
    public float questionmaxwidth = 575f;
    public float alertmaxwidth = 475f;
    public float infotitlescale = 1.25f;
    public float infomessagescale = 1.25f;
    /// <summary>
    /// The five answer-box arrays are parallel, one slot per answer position, the same count as
    /// answeractive, gobjAnswerButtonText and the second dimension of Wrong.
    /// </summary>
    public int[] aboxstate = new int[5];
    public float[] aboxfade = new float[5];
    public float[] aboxscale = new float[5];
    public float[] answerxloc = new float[5];
    public float[] answeryloc = new float[5];
    public float[] answerxsize = new float[5];
    public float[] answerysize = new float[5];
    /// <summary>
    /// The depth values run from bglayer at 500 down to netalertlayer at 20, placing background and
    /// network alerts at opposite ends of the range. Several names share a value (buttonlayer,
    /// answerlayer and questionlayer are all 300; menulayer, framelayer and dollshelflayer are all
    /// 170), so depth alone does not separate those items.
    /// </summary>
    public float bglayer = 500f;
    public float picturedolllayer = 490f;
    public float bottomlayer = 470f;
    public float cabinetlayer = 465f;
    public float nameplatelayer = 460f;
    public float shelflayer = 430f;
    public float potionlayer = 420f;
    public float questionboxlayer = 418f;
    public float answerboxlayer = 418f;
    public float toplayer = 415f;
    public float statslayer = 414f;
    public float timerlayer = 413f;
    public float webslayer = 410f;
    public float buffslayer = 411f;
    public float dollslayer = 400f;
    public float healthlayer = 395f;
    public float pinslayer = 390f;
    public float helplayer = 390f;
    public float buttonlayer = 300f;
    public float answerlayer = 300f;
    public float questionlayer = 300f;
    public float smokelayer = 275f;
    public float tarotcardlayer = 200f;
    public float clutterlayer = 200f;
    public float logolayer = 174f;
    public float menulayer = 170f;
    public float framelayer = 170f;
    public float dollshelflayer = 170f;
    public float placepinlayer = 150f;
    /// <summary>
    /// touchlayer sits at 90, between the icon depth of 100 and the soul depth of 70, so it lies
    /// behind the soul, info, alert, promo, digit and net alert depths and in front of every larger
    /// value.
    /// </summary>
    public float touchlayer = 90f;
    public float plaquelayer = 150f;
    public float resultlayer = 149f;
    public float hintlayer = 148f;
    public float tarotcardfloatlayer = 147f;
    public float iconlayer = 100f;
    public float soullayer = 70f;
    public float infolayer = 60f;
    public float alertlayer = 40f;
    public float promolayer = 35f;
    public float digitlayer = 30f;
    public float netalertlayer = 20f;
    /// <summary>
    /// The player name position uses ints while every other position here is a float, so arithmetic
    /// mixing them is promoted to float.
    /// </summary>
    public int playernamexloc = 1231;
    public int playernameyloc = 570;
    public float statsxloc = 353f;
    public float statsyloc = 409f;
    public float nameplatescale = 0.9f;
    public float nameplatetextscale = 1.5f;
    public float nameplatetextscaletext = 1.35f;
    /// <summary>
    /// Both name plates share the y value 1025 and differ only in x (330 and 1545), so they sit on
    /// one horizontal line.
    /// </summary>
    public float nameplate0xloc = 330f;
    public float nameplate0yloc = 1025f;
    public float nameplate1xloc = 1545f;
    public float nameplate1yloc = 1025f;
    /// <summary>
    /// In every region pair below, the 1 values are smaller than the 2 values on both axes; options
    /// spans x 769 to 947 and y 269 to 493. A point test between them needs that order kept when
    /// the numbers are edited.
    /// </summary>
    public float optionsxloc1 = 769f;
    public float optionsyloc1 = 269f;
    public float optionsxloc2 = 947f;
    public float optionsyloc2 = 493f;
    public float playxloc1 = 951f;
    public float playyloc1 = 97f;
    public float playxloc2 = 1157f;
    public float playyloc2 = 491f;
    public float dollsxloc1 = 1185f;
    public float dollsyloc1 = 43f;
    public float dollsxloc2 = 1495f;
    public float dollsyloc2 = 483f;
    public float storexloc1 = 545f;
    public float storeyloc1 = 205f;
    public float storexloc2 = 751f;
    public float storeyloc2 = 449f;
    public float statsxloc1 = 293f;
    public float statsyloc1 = 211f;
    public float statsxloc2 = 495f;
    public float statsyloc2 = 377f;
    public float renamexloc1 = 877f;
    public float renameyloc1 = 515f;
    public float renamexloc2 = 1561f;
    public float renameyloc2 = 637f;
    /// <summary>
    /// Two buff slots, matching the first dimension of texturebuffs and gobjBuffs, which add three
    /// variants per slot.
    /// </summary>
    public float[] buffsxloc = new float[2];
    public float[] buffsyloc = new float[2];
    public int[] buffsicon = new int[2];
    public int[] buffsdigit = new int[2];
    /// <summary>
    /// Nine rows by two sides, the same shape as gobjPinLife.
    /// </summary>
    public float[,] pinlifexloc = new float[9, 2];
    public float[,] pinlifeyloc = new float[9, 2];
    public float dollstimerset = 1.5f;
    public float dollssoultimer = 0.2f;
    /// <summary>
    /// The loc, dist and locfinal trio recurs for dolls, plaques, frames, digits, backgrounds and
    /// pinheads. The three arrays of one kind must keep the same length, because they share one
    /// index.
    /// </summary>
    public float[] dollsxloc = new float[2];
    public float[] dollsyloc = new float[2];
    public float[] dollsxlocfinal = new float[2];
    public float[] dollsylocfinal = new float[2];
    public float[] dollsxlocdist = new float[2];
    public float[] dollsylocdist = new float[2];
    public float[] introxloc = new float[5];
    public float[] introyloc = new float[5];
    /// <summary>
    /// Answer counts per level index 0 to 5 range from 3 to 5, so they never exceed the five answer
    /// slots (aboxstate, answeractive, the second dimension of Wrong).
    /// </summary>
    public int[] Answerlevelcount = new int[] { 3, 4, 4, 4, 4, 5 };
    public float GRglowtime = 3f;
    /// <summary>
    /// The eight plaque arrays are parallel and match the eight entries of textureplaque and
    /// gobjPlaque.
    /// </summary>
    public int[] plaquestatus = new int[8];
    public int[] plaqueaction = new int[8];
    public int[] plaquescreenside = new int[8];
    public float[] plaquexloc = new float[8];
    public float[] plaqueyloc = new float[8];
    public float[] plaquexdist = new float[8];
    public float[] plaqueydist = new float[8];
    public float[] plaquexlocfinal = new float[8];
    public float[] plaqueylocfinal = new float[8];
    /// <summary>
    /// The frame arrays hold 32 slots each, like gobjFrames, gobjFramesExtra, gobjFramesText,
    /// gobjFramesText2 and gobjRope, but textureframes holds only 24. A frame slot index can reach
    /// 31, while a texture index cannot exceed 23.
    /// </summary>
    public float[] framexloc = new float[32];
    public float[] frameyloc = new float[32];
    public float[] framezloc = new float[32];
    public float[] frameanchorxloc = new float[32];
    public float[] frameanchoryloc = new float[32];
    public float[] framexscale = new float[32];
    public float[] frameyscale = new float[32];
    public float[] framexdist = new float[32];
    public float[] frameydist = new float[32];
    public float[] framexlocfinal = new float[32];
    public float[] frameylocfinal = new float[32];
    public int[] framestatus = new int[32];
    public int[] frameaction = new int[32];
    public int[] frameitem = new int[32];
    public int[] frameindex = new int[32];
    public int[] framelocked = new int[32];
    public float[] framerotation = new float[32];
    public float[] framedroptime = new float[32];
    public float[] frametimer = new float[32];
    public float[] frametimeset = new float[32];
    public float[] framealpha = new float[32];
    public float[] frameangle = new float[32];
    public float[] frameangleVelocity = new float[32];
    public float[] framediv = new float[32];
    /// <summary>
    /// The digit type codes run from 1 to 7, so a digittype slot left at the default of 0 matches
    /// no type.
    /// </summary>
    public int digittypeminus5 = 1;
    public int digittypeplus5 = 2;
    public int digittypecoin1 = 3;
    public int digittypecoin5 = 4;
    public int digittypecoin25 = 5;
    public int digittypecoin100 = 6;
    public int digittypetoken = 7;
    /// <summary>
    /// The digit arrays hold 16 slots each, matching gobjDigits.
    /// </summary>
    public float[] digitxloc = new float[16];
    public float[] digityloc = new float[16];
    public float[] digitxdist = new float[16];
    public float[] digitydist = new float[16];
    public float[] digitxlocfinal = new float[16];
    public float[] digitylocfinal = new float[16];
    public int[] digitstatus = new int[16];
    public int[] digittype = new int[16];
    public float[] digittimer = new float[16];
    /// <summary>
    /// The three background slots keep their status in a float array, unlike the int status arrays
    /// of frames and digits, so comparisons against int codes convert to float.
    /// </summary>
    public float[] bgxloc = new float[3];
    public float[] bgyloc = new float[3];
    public float[] bgxdist = new float[3];
    public float[] bgydist = new float[3];
    public float[] bgxlocfinal = new float[3];
    public float[] bgylocfinal = new float[3];
    public float[] bgstatus = new float[3];
    public float[] bgtimer = new float[3];
    public float[] bgtimeset = new float[3];
    /// <summary>
    /// The 25 potion slots match the 25 board spots (SpotStatus, SpotType, Question, Answer, Wrong)
    /// and gobjPotion, while texturepotion has 32 entries for the images.
    /// </summary>
    public float[] potionxloc = new float[25];
    public float[] potionyloc = new float[25];
    public float[] potionxsize = new float[25];
    public float[] potionysize = new float[25];
    /// <summary>
    /// Five tarot slots, matching gobjTarot, gobjTarotValue and the five entries of cardstrings.
    /// </summary>
    public float[] tarotxloc = new float[5];
    public float[] tarotyloc = new float[5];
    public float[] tarotydist = new float[5];
    public float[] tarotxlocfinal = new float[5];
    public float[] tarotylocfinal = new float[5];
    public float[] tarotxrot = new float[5];
    public float[] tarotzrot = new float[5];
    public float[] tarotscale = new float[5];
    public float[] tarotstatus = new float[5];
    /// <summary>
    /// The five pinhead arrays are parallel and match gobjPinhead. pinheadpinvalue and pinheadflip
    /// are ints, while status and timer are floats.
    /// </summary>
    public float[] pinheadxloc = new float[5];
    public float[] pinheadyloc = new float[5];
    public float[] pinheadxdist = new float[5];
    public float[] pinheadydist = new float[5];
    public float[] pinheadxlocfinal = new float[5];
    public float[] pinheadylocfinal = new float[5];
    public float[] pinheadscale = new float[5];
    public float[] pinheadstatus = new float[5];
    public float[] pinheadtimer = new float[5];
    public float[] pinheadwhogetspin = new float[5];
    public int[] pinheadpinvalue = new int[5];
    public int[] pinheadflip = new int[5];
    public float pinheadwaittimeset = 1f;
    /// <summary>
    /// Each single-player result code is its base code plus 4: resultactionmistakeSP is 6, which is
    /// resultactionmistake (2) plus 4.
    /// </summary>
    public int resultactioncorrect = 1;
    public int resultactionmistake = 2;
    public int resultactionloseturn = 3;
    public int resultactiontimeout = 4;
    public int resultactioncorrectSP = 5;
    public int resultactionmistakeSP = 6;
    public int resultactionloseturnSP = 7;
    public int resultactiontimeoutSP = 8;
    public float dollshelftimerset = 0.9f;
    public float alerttimeoutvalue = 1.5f;
    public float netalerttimerset = 0.9f;
    /// <summary>
    /// The net alert button arrays hold 8 slots, while gobjNetAlertButton and
    /// gobjNetAlertButtonText hold 12, so a button index valid for the objects is not always valid
    /// for these arrays.
    /// </summary>
    public int[] netalertbuttonactive = new int[8];
    public int[] netalertbuttonaction = new int[8];
    public float[] netalertbuttonxloc = new float[8];
    public float[] netalertbuttonyloc = new float[8];
    public float[] netalertbuttonxsize = new float[8];
    public float[] netalertbuttonysize = new float[8];
    public float alerttimerset = 0.9f;
    public float[] promobuttonxloc = new float[2];
    public float[] promobuttonyloc = new float[2];
    public float neticontimerset = 0.35f;
    public float infotimerset = 0.7f;
    public float icontimerset = 0.75f;
    public float hinttimerscrolltime = 0.09f;
    /// <summary>
    /// The hint and info button arrays each hold 12 slots, the same as their matching GameObject
    /// arrays.
    /// </summary>
    public int[] hintbuttonactive = new int[12];
    public int[] hintbuttonaction = new int[12];
    public float[] hintbuttonxloc = new float[12];
    public float[] hintbuttonyloc = new float[12];
    public float[] hintbuttonxsize = new float[12];
    public float[] hintbuttonysize = new float[12];
    public int[] infobuttonactive = new int[12];
    public int[] infobuttonaction = new int[12];
    public float[] infobuttonxloc = new float[12];
    public float[] infobuttonyloc = new float[12];
    public float[] infobuttonxsize = new float[12];
    public float[] infobuttonysize = new float[12];
    public float cardhinttimerscrolltime = 0.15f;
    public float resulttimerset = 2.5f;
    public float coinslidetimeset = 0.25f;
    /// <summary>
    /// The board spot arrays are parallel over 25 spots. Wrong keeps five wrong-answer strings per
    /// spot, which matches the five answer slots.
    /// </summary>
    public int[] SpotStatus = new int[25];
    public int[] SpotType = new int[25];
    public string[] Question = new string[25];
    public string[] Answer = new string[25];
    public string[,] Wrong = new string[25, 5];
    /// <summary>
    /// The menu arrays are parallel with 16 entries each: text, a hit rectangle as position and
    /// size, and an action code.
    /// </summary>
    public string[] menutext = new string[16];
    public float[] menuxloc = new float[16];
    public float[] menuyloc = new float[16];
    public float[] menuxsize = new float[16];
    public float[] menuysize = new float[16];
    public int[] menuaction = new int[16];
    public int[] answeractive = new int[5];
    /// <summary>
    /// The menu action codes run from 1 to 11 and overlap the frame and info codes, so a menuaction
    /// value must only be matched against these constants.
    /// </summary>
    public int menuactionlogin = 1;
    public int menuactiondologin = 2;
    public int menuactionnewgame = 3;
    public int menuactiongamelist = 4;
    public int menuactionquit = 5;
    public int menuactionexit = 6;
    public int menuactiongameready = 7;
    public int menuactioncredits = 8;
    public int menuactionautologin = 9;
    public int menuactionrename = 10;
    public int menuactionsingleplayer = 11;
    /// <summary>
    /// The net alert and hint button action codes are small separate sets (1 to 2 and 1 to 4) that
    /// reuse values from the other action families.
    /// </summary>
    public int netalertactiondone = 1;
    public int netalertactionretry = 2;
    public int hintbuttonactiondone = 1;
    public int hintbuttonactionuse = 2;
    public int hintbuttonactioncancel = 3;
    public int hintbuttonactionshare = 4;
    /// <summary>
    /// The info action codes run from 1 to 30 with no gaps.
    /// </summary>
    public int infoactiondone = 1;
    public int infoactionrename = 2;
    public int infoactionplaygame = 3;
    public int infoactioncancelgame = 4;
    public int infoactionaddfriend = 5;
    public int infoactionquitgame = 6;
    public int infoactiondoneCG = 7;
    public int infoactionaddfriendCG = 8;
    public int infoactionfindfriend = 9;
    public int infoactionplayagain = 10;
    public int infoactionpurchasedoll = 11;
    public int infoactionpurchasecoins = 12;
    public int infoactionpurchasetokens = 13;
    public int infoactionsubscribe = 14;
    public int infoactionsubmitcode = 15;
    public int infoactiondoneSC = 16;
    public int infoactionhelpnext = 17;
    public int infoactionhelpprev = 18;
    public int infoactionpurchasedolltoken = 19;
    public int infoactiongameclosed = 20;
    public int infoactionaccept = 21;
    public int infoactiondecline = 22;
    public int infoactionaccept2 = 23;
    public int infoactiondecline2 = 24;
    public int infoactionfeedback = 25;
    public int infoactionremoveads = 26;
    public int infoactionunlimitedtokens = 27;
    public int infoactionstore = 28;
    public int infoactionstorefrommainmenu = 29;
    public int infoactionexit = 30;
    /// <summary>
    /// The info type codes run from 1 to 31 with no gaps. Values 27 to 31 mirror the five new coin
    /// purchase frame actions.
    /// </summary>
    public int infotypenone = 1;
    public int infotyperename = 2;
    public int infotypegameinfo = 3;
    public int infotypefindfriend = 4;
    public int infotypepurchasedoll = 5;
    public int infotypepurchasecoins10 = 6;
    public int infotypepurchasecoins25 = 7;
    public int infotypepurchasecoins100 = 8;
    public int infotypepurchasetokens5 = 9;
    public int infotypenotokens = 10;
    public int infotypesubmitcode = 11;
    public int infotypespecial = 12;
    public int infotypehelp = 13;
    public int infotypegameclosed = 14;
    public int infotypespecialdoll = 15;
    public int infotypepurchasecoins20 = 16;
    public int infotypepurchasecoins50 = 17;
    public int infotypepurchasecoins400 = 18;
    public int infotypepurchasecoins1000 = 19;
    public int infotypechallengeinfo = 20;
    public int infotypefeedback = 21;
    public int infotypepurchasetokens25 = 22;
    public int infotypepurchasetokens100 = 23;
    public int infotypesubscribe = 24;
    public int infotyperemoveads = 25;
    public int infotypeunlimitedtokens = 26;
    public int infotypepurchasenewcoins50 = 27;
    public int infotypepurchasenewcoins100 = 28;
    public int infotypepurchasenewcoins200 = 29;
    public int infotypepurchasenewcoins800 = 30;
    public int infotypepurchasenewcoins2000 = 31;
    /// <summary>
    /// The purchase codes run from 1 to 14 with no gaps, and the five newer coin packs take 10 to
    /// 14.
    /// </summary>
    public int purchasecoins25 = 1;
    public int purchasecoins100 = 2;
    public int purchasetokens5 = 3;
    public int purchasecoins20 = 4;
    public int purchasecoins50 = 5;
    public int purchasecoins400 = 6;
    public int purchasecoins1000 = 7;
    public int purchasetokens25 = 8;
    public int purchasetokens100 = 9;
    public int purchasenewcoins50 = 10;
    public int purchasenewcoins100 = 11;
    public int purchasenewcoins200 = 12;
    public int purchasenewcoins800 = 13;
    public int purchasenewcoins2000 = 14;
    /// <summary>
    /// For one-dimensional texture and GameObject arrays, a size saved in the Inspector replaces
    /// the size written here. Two-dimensional arrays such as texturebuffs and texturehint are not
    /// serialized, so they keep these dimensions and their elements stay null until code fills
    /// them.
    /// </summary>
    public Texture2D[] texturenetworkicon = new Texture2D[4];
    public Texture2D[] texturetimerdigits = new Texture2D[10];
    public Texture2D[] texturebonusdigits = new Texture2D[10];
    public Texture2D[] textureplaque = new Texture2D[8];
    public Texture2D[,] texturebuffs = new Texture2D[2, 3];
    public Texture2D[] textureintro = new Texture2D[5];
    public Texture2D[] textureicon = new Texture2D[24];
    public Texture2D[] textureabox = new Texture2D[2];
    public Texture2D[] textureqbox = new Texture2D[2];
    public Texture2D[] texturetarot = new Texture2D[32];
    public Texture2D[] texturepotion = new Texture2D[32];
    public Texture2D[] texturedolls = new Texture2D[2];
    public Texture2D[] textureshelfdolls = new Texture2D[12];
    public Texture2D[] texturedollbuttons = new Texture2D[3];
    public Texture2D[] texturepins = new Texture2D[9];
    public Texture2D[,] texturehint = new Texture2D[2, 5];
    public Texture2D[] texturehintbutton = new Texture2D[12];
    public Texture2D[] texturehintpopupbutton = new Texture2D[12];
    public Texture2D[] textureframes = new Texture2D[24];
    public Texture2D[] textureclutter = new Texture2D[16];
    public Texture2D[] texturenameplate = new Texture2D[2];
    public Texture2D[] texturetarotvalue = new Texture2D[15];
    public Texture2D[] texturepromobutton = new Texture2D[2];
    /// <summary>
    /// One-dimensional GameObject arrays follow the same serialization rule as the textures above,
    /// while gobjBuffs, gobjPinLife, gobjHint, gobjPins and gobjAnswerButton always start with
    /// these shapes and null elements.
    /// </summary>
    public GameObject[] gobjNetworkIcon = new GameObject[4];
    public GameObject[] gobjDollToken = new GameObject[5];
    public GameObject[] gobjTarotValue = new GameObject[5];
    public GameObject[] gobjPlaque = new GameObject[8];
    public GameObject[,] gobjBuffs = new GameObject[2, 3];
    public GameObject[] gobjNamePlate = new GameObject[2];
    public GameObject[] gobjNamePlateText = new GameObject[2];
    public GameObject[] gobjTimerDigit = new GameObject[2];
    public GameObject[,] gobjPinLife = new GameObject[9, 2];
    public GameObject[] gobjDollButton = new GameObject[3];
    public GameObject[] gobjDollButtonText = new GameObject[3];
    public GameObject[] gobjIntro = new GameObject[5];
    public GameObject[] gobjFrames = new GameObject[32];
    public GameObject[] gobjFramesExtra = new GameObject[32];
    public GameObject[] gobjDigits = new GameObject[16];
    public GameObject[] gobjFramesText = new GameObject[32];
    public GameObject[] gobjFramesText2 = new GameObject[32];
    public GameObject[,] gobjHint = new GameObject[2, 5];
    public GameObject[] gobjHintButton = new GameObject[12];
    public GameObject[] gobjHintPopupButton = new GameObject[12];
    public GameObject[] gobjHintButtonText = new GameObject[12];
    public GameObject[] gobjHintText = new GameObject[2];
    public GameObject[] gobjPinhead = new GameObject[5];
    public GameObject[] gobjQuestionBox = new GameObject[2];
    public GameObject[] gobjTarot = new GameObject[5];
    public GameObject[] gobjPotion = new GameObject[25];
    public GameObject[] gobjDolls = new GameObject[2];
    public GameObject[] gobjShelfDolls = new GameObject[6];
    public GameObject[,] gobjPins = new GameObject[2, 16];
    public GameObject[] gobjEffects = new GameObject[24];
    public GameObject[,] gobjAnswerButton = new GameObject[2, 5];
    public GameObject[] gobjAnswerButtonText = new GameObject[5];
    public GameObject[] gobjIcon = new GameObject[24];
    public GameObject[] gobjRope = new GameObject[32];
    public GameObject[] gobjNetAlertButton = new GameObject[12];
    public GameObject[] gobjNetAlertButtonText = new GameObject[12];
    public GameObject[] gobjInfoButton = new GameObject[12];
    public GameObject[] gobjInfoButtonText = new GameObject[12];
    public GameObject[] gobjWinLoseText = new GameObject[2];
    public GameObject[] gobjPromoButton = new GameObject[2];
    /// <summary>
    /// Caps the doll models at 60, fewer than the 64 entries of texturedollnames and the 100
    /// entries of dollstoreids, so those arrays have room past the cap.
    /// </summary>
    public int maxdollmodels = 60;
    /// <summary>
    /// maxdollframes is read in an instance field initializer, so it must be static or const. The
    /// same applies to maxcategories and maxquestions below.
    /// </summary>
    public int[] shelfdolllist = new int[maxdollframes];
    public float dollframescale = 1f;
    public float shelfdollscale = 0.35f;
    public float shelfdollscale2 = 0.45f;
    public float dollstorescale = 0.45f;
    public float[] sdbuttonxloc = new float[maxdollframes];
    public float[] sdbuttonyloc = new float[maxdollframes];
    /// <summary>
    /// Five x,y offset rows using only -250, 0 and 250 for x and -230 and 230 for y.
    /// </summary>
    public float[,] sdbuttonoffsets = new float[,] { { -250f, -230f }, { 250f, -230f }, { -250f, 230f }, { 0f, 230f }, { 250f, 230f } };
    /// <summary>
    /// One hundred product ids, each ending in its own three-digit index: dollstoreids[7] is
    /// "triviavoodoo_doll_007". Valid indexes run from 0 to 99.
    /// </summary>
    public string[] dollstoreids = new string[]
    {
        "triviavoodoo_doll_000", "triviavoodoo_doll_001", "triviavoodoo_doll_002", "triviavoodoo_doll_003", "triviavoodoo_doll_004",
        "triviavoodoo_doll_005", "triviavoodoo_doll_006", "triviavoodoo_doll_007", "triviavoodoo_doll_008", "triviavoodoo_doll_009",
        "triviavoodoo_doll_010", "triviavoodoo_doll_011", "triviavoodoo_doll_012", "triviavoodoo_doll_013", "triviavoodoo_doll_014",
        "triviavoodoo_doll_015", "triviavoodoo_doll_016", "triviavoodoo_doll_017", "triviavoodoo_doll_018", "triviavoodoo_doll_019",
        "triviavoodoo_doll_020", "triviavoodoo_doll_021", "triviavoodoo_doll_022", "triviavoodoo_doll_023", "triviavoodoo_doll_024",
        "triviavoodoo_doll_025", "triviavoodoo_doll_026", "triviavoodoo_doll_027", "triviavoodoo_doll_028", "triviavoodoo_doll_029",
        "triviavoodoo_doll_030", "triviavoodoo_doll_031", "triviavoodoo_doll_032", "triviavoodoo_doll_033", "triviavoodoo_doll_034",
        "triviavoodoo_doll_035", "triviavoodoo_doll_036", "triviavoodoo_doll_037", "triviavoodoo_doll_038", "triviavoodoo_doll_039",
        "triviavoodoo_doll_040", "triviavoodoo_doll_041", "triviavoodoo_doll_042", "triviavoodoo_doll_043", "triviavoodoo_doll_044",
        "triviavoodoo_doll_045", "triviavoodoo_doll_046", "triviavoodoo_doll_047", "triviavoodoo_doll_048", "triviavoodoo_doll_049",
        "triviavoodoo_doll_050", "triviavoodoo_doll_051", "triviavoodoo_doll_052", "triviavoodoo_doll_053", "triviavoodoo_doll_054",
        "triviavoodoo_doll_055", "triviavoodoo_doll_056", "triviavoodoo_doll_057", "triviavoodoo_doll_058", "triviavoodoo_doll_059",
        "triviavoodoo_doll_060", "triviavoodoo_doll_061", "triviavoodoo_doll_062", "triviavoodoo_doll_063", "triviavoodoo_doll_064",
        "triviavoodoo_doll_065", "triviavoodoo_doll_066", "triviavoodoo_doll_067", "triviavoodoo_doll_068", "triviavoodoo_doll_069",
        "triviavoodoo_doll_070", "triviavoodoo_doll_071", "triviavoodoo_doll_072", "triviavoodoo_doll_073", "triviavoodoo_doll_074",
        "triviavoodoo_doll_075", "triviavoodoo_doll_076", "triviavoodoo_doll_077", "triviavoodoo_doll_078", "triviavoodoo_doll_079",
        "triviavoodoo_doll_080", "triviavoodoo_doll_081", "triviavoodoo_doll_082", "triviavoodoo_doll_083", "triviavoodoo_doll_084",
        "triviavoodoo_doll_085", "triviavoodoo_doll_086", "triviavoodoo_doll_087", "triviavoodoo_doll_088", "triviavoodoo_doll_089",
        "triviavoodoo_doll_090", "triviavoodoo_doll_091", "triviavoodoo_doll_092", "triviavoodoo_doll_093", "triviavoodoo_doll_094",
        "triviavoodoo_doll_095", "triviavoodoo_doll_096", "triviavoodoo_doll_097", "triviavoodoo_doll_098", "triviavoodoo_doll_099"
    };
    /// <summary>
    /// The three label strings match the three doll button positions and objects in count.
    /// </summary>
    public string[] dollbuttonstring = new string[] { "Previous", "Done", "More" };
    /// <summary>
    /// Both digit name arrays hold ten entries ordered by digit, so the entry at index d names the
    /// image for digit d, and the red and green names for one digit differ only in the _red suffix.
    /// </summary>
    public string[] texturedigitrednames = new string[] { "timer_digit_0_small_red", "timer_digit_1_small_red", "timer_digit_2_small_red", "timer_digit_3_small_red", "timer_digit_4_small_red", "timer_digit_5_small_red", "timer_digit_6_small_red", "timer_digit_7_small_red", "timer_digit_8_small_red", "timer_digit_9_small_red" };
    public string[] texturedigitgreennames = new string[] { "timer_digit_0_small", "timer_digit_1_small", "timer_digit_2_small", "timer_digit_3_small", "timer_digit_4_small", "timer_digit_5_small", "timer_digit_6_small", "timer_digit_7_small", "timer_digit_8_small", "timer_digit_9_small" };
    /// <summary>
    /// Sixty-four entries, each beginning with a dolls/ folder prefix, so a doll index into this
    /// array must stay between 0 and 63.
    /// </summary>
    public string[] texturedollnames = new string[]
    {
        "dolls/dollnew_male1", "dolls/dollnew_male2", "dolls/dollnew_female1", "dolls/dollnew_female2", "dolls/dollnew_nurse",
        "dolls/dollnew_doc", "dolls/dollnew_chef", "dolls/dollnew_construction", "dolls/dollnew_cop", "dolls/dollnew_fireman",
        "dolls/dollnew_gradfemale", "dolls/dollnew_gradmale", "dolls/dollnew_rocker", "dolls/dollnew_astronaut", "dolls/dollnew_businesswoman",
        "dolls/dollnew_mechanic", "dolls/dollnew_cheerleader", "dolls/dollnew_mountie", "dolls/dollnew_skeletonblack", "dolls/dollnew_skeletonblue",
        "dolls/dollnew_skeletongreen", "dolls/dollnew_skeletonpink", "dolls/dollnew_skeletonred", "dolls/dollnew_skeletonblack", "dolls/dollnew_indy",
        "dolls/dollnew_spock", "dolls/dollnew_WW", "dolls/dollnew_superman", "dolls/dollnew_batman", "dolls/dollnew_flash",
        "dolls/dollnew_joker", "dolls/dollnew_spaceprincess", "dolls/dollnew_khaleesi", "dolls/dollnew_tyrion", "dolls/dollnew_michonne",
        "dolls/dollnew_darryl", "dolls/dollnew_rambo", "dolls/dollnew_jacksparrow", "dolls/dollnew_sailormoon", "dolls/dollnew_madonna",
        "dolls/dollnew_marilyn", "dolls/dollnew_maleficent", "dolls/dollnew_cruella", "dolls/dollnew_mrt", "dolls/dollnew_ninjaturtle",
        "dolls/dollnew_mario", "dolls/dollnew_homer", "dolls/dollnew_jason", "dolls/dollnew_katniss", "dolls/dollnew_catwoman",
        "dolls/dollnew_harley", "dolls/dollnew_killbill", "dolls/dollnew_fairy", "dolls/dollnew_cleopatra", "dolls/dollnew_harrypotter",
        "dolls/dollnew_hermione", "dolls/dollnew_gothgirl", "dolls/dollnew_buzz", "dolls/dollnew_woody", "dolls/dollnew_jessie",
        "x", "x", "x", "x"
    };
    /// <summary>
    /// Indexed by the questiontype codes: questiontypecursedpin is 1 and typestrings[1] is "CURSED
    /// PIN", and questiontypegametoken is 17, the last index. Index 0 has no questiontype constant.
    /// </summary>
    public string[] typestrings = new string[] { "Just a Question", "CURSED PIN", "PIN", "COIN", "SPIRIT PIN", "SWAP", "SKIP", "REMOVE PIN", "TIME ENCHANTMENT", "TIME CURSE", "FORCED", "COINS", "DOUBLE PIN", "GAME", "LESS ANSWERS", "MORE ANSWERS", "REVEAL", "GAME TOKEN" };
    /// <summary>
    /// Eighteen descriptions in the same order as typestrings, so one question type index selects
    /// both its title and its description.
    /// </summary>
    public string[] typestringsdesc = new string[]
    {
        "Answer the question to keep playing, get it wrong and lose your turn.",
        "The dreaded Cursed Pin causes you to lose your turn and get a Pin!",
        "Answer Correctly and you stick a Pin in your opponent!",
        "Answer Correctly to earn a Coin!",
        "Answer Correctly and you stick a Pin in your opponent, get it Wrong and you get the Pin!",
        "Earn an extra SWAP Card if you answer the question right.",
        "Earn an extra SKIP Card if you answer the question right.",
        "Get the right answer to remove a Pin!",
        "Time Enchantment, answer correctly and get a few extra seconds to answer the next 3 questions.",
        "Time Curse, answer correctly to Curse your opponent and give them less time to answer the next 3 questions.",
        "FORCED",
        "Answer Correctly to earn a few Coins!",
        "Really Stick it to your opponent, answer correctly and give them 2 Pins!",
        "GAME",
        "Answer Correctly and you will have less answers for the next 3 questions, get it Wrong and your opponent gets less answers.",
        "Answer Correctly and your opponent will have more answers for the next 3 questions, get it Wrong and you get more answers.",
        "Answer Correctly to REVEAL a space on the board.",
        "Answer Correctly to earn a Game Token."
    };
    /// <summary>
    /// Indexed by the tarot constants: tarot5050 is 1 and cardstrings[1] is "50/50". SPIRIT at
    /// index 0 has no constant.
    /// </summary>
    public string[] cardstrings = new string[] { "SPIRIT", "50/50", "TIME", "SKIP", "SWAP" };
    /// <summary>
    /// Five descriptions in the same order as cardstrings.
    /// </summary>
    public string[] cardstringsdesc = new string[]
    {
        "The Spirits will guide you to the answer. You can only use this once per game.",
        "Removes all but 2 answers.",
        "Gives you some extra time to answer the question.",
        "Skips the question as if you answered it, but you don't get the Reward.",
        "Swaps the question for a new one."
    };
    /// <summary>
    /// Tarot codes 1 to 4 index cardstrings, cardstringsdesc, cardcost and cardstringscost in
    /// parallel.
    /// </summary>
    public int tarot5050 = 1;
    public int tarottime = 2;
    public int tarotskip = 3;
    public int tarotswap = 4;
    /// <summary>
    /// Coin cost per card, in cardstrings order: SPIRIT 10, 50/50 4, TIME 2, SKIP 5, SWAP 3.
    /// </summary>
    public int[] cardcost = new int[] { 10, 4, 2, 5, 3 };
    /// <summary>
    /// Repeats the cardcost numbers as display text, so a cost change must be made in both arrays
    /// to keep the shown price and the charged price equal.
    /// </summary>
    public string[] cardstringscost = new string[] { "Cost: 10 Coins", "Cost: 4 Coins", "Cost: 2 Coins", "Cost: 5 Coins", "Cost: 3 Coins" };
    /// <summary>
    /// Eleven hint titles. The hintindex constants 1 to 10 index this array and hintstringsdesc,
    /// and SELECT ITEM at index 0 has no constant.
    /// </summary>
    public string[] hintstrings = new string[] { "SELECT ITEM", "TAROT CARDS", "QUESTION PASSED", "PLACE PINS", "TIMER", "TIME CURSE", "TIME ENCHANT", "ANSWER CURSE", "ANSWER ENCHANT", "PIN CURSE", "TURN COMPLETE" };
    /// <summary>
    /// Descriptions in the same order as hintstrings, so hintindextimer (4) selects the TIMER title
    /// and its text together.
    /// </summary>
    public string[] hintstringsdesc = new string[]
    {
        "Select an item from the shelves to reveal the Reward you get if you answer the question correctly.",
        "Use the Tarot Cards to help you answer questions.",
        "Your opponent has passed you a question! You MUST answer the question and you may not use SWAP or SKIP.",
        "Mark the place where you want to stick the pin in your opponent. You can turn on AUTO pins from the Options Menu.",
        "Keep an eye on the timer when you're answering questions.",
        "You have 5 seconds less to answers questions.",
        "You get 5 more seconds to answers questions.",
        "There is an extra answer displayed for each question.",
        "One answer has been removed for each question.",
        "1 second is removed from the timer for each pin in your Doll when answering questions.",
        "Your turn is complete. You will be notified when your opponent has finished their turn. You can also start another game to play more."
    };
    /// <summary>
    /// Seven help pages held as a plain array, so any page index must stay between 0 and 6.
    /// </summary>
    public string[] infohelptext = new string[]
    {
        "Welcome to Trivia Voodoo, the online trivia game where answering questions lets you stick pins in your opponent...be the first to place 9 pins to win the game!",
        "Choosing 'PLAY' on the main menu will give you the option to challenge a facebook friend, challenge a random opponent, search for names of friends, select an active game and challenge members of your Voodoo Friends list!",
        "Once you PLAY a game, choosing an item from the shelf exposes what reward is hidden behind it and reveals a question with several possible answers. Select the right answer to claim the reward.",
        "TAROT CARDS appear below the answer choices. If you have enough coins, these help you by giving extra time (Time), narrowing down answers (50-50, Spirits), switching questions (Swap) or skipping to another question (Skip).",
        "You can change the look of your Voodoo Doll by going to the DOLLS menu, and selecting unlocked dolls. Use the STORE to buy additional gold, game tokens and subscriptions.",
        "Also, in the OPTIONS menu, you can rename yourself, adjust sound settings and reset hints. The STATS menu lets you see how you've done so far.",
        "Finally, through your Active Games (PLAY menu) and Completed Games (STATS menu), you can add people you have played against to your Friends list. You can remove friends using Manage Friends (PLAY menu)."
    };
    /// <summary>
    /// Entry i equals 2 to the power i, for i from 0 to 18: powertable[5] is 32. An index of 19 or
    /// more throws.
    /// </summary>
    public int[] powertable = new int[] { 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144 };
    /// <summary>
    /// Hint indexes 1 to 10 line up with hintstrings and hintstringsdesc.
    /// </summary>
    public int hintindextarotcards = 1;
    public int hintindexquestionpassed = 2;
    public int hintindexplacepins = 3;
    public int hintindextimer = 4;
    public int hintindextimecurse = 5;
    public int hintindextimeenchant = 6;
    public int hintindexanswercurse = 7;
    public int hintindexanswerenchant = 8;
    public int hintindexpincurse = 9;
    public int hintindexturncomplete = 10;
    /// <summary>
    /// Question type codes 1 to 17 line up with typestrings and typestringsdesc.
    /// </summary>
    public int questiontypecursedpin = 1;
    public int questiontypepin = 2;
    public int questiontypecoin = 3;
    public int questiontypespiritpin = 4;
    public int questiontypeqswap = 5;
    public int questiontypeqskip = 6;
    public int questiontyperemovepin = 7;
    public int questiontypeextratime = 8;
    public int questiontypelesstime = 9;
    public int questiontypeXXpin = 10;
    public int questiontypecoins = 11;
    public int questiontypedoublepin = 12;
    public int questiontypegame = 13;
    public int questiontypelessanswers = 14;
    public int questiontypemoreanswers = 15;
    public int questiontypereveal = 16;
    public int questiontypegametoken = 17;
    /// <summary>
    /// Starts at Vector2.zero, which means no scroll offset.
    /// </summary>
    public Vector2 UIscroll = Vector2.zero;
    /// <summary>
    /// Three scale factors for text, with questions the smallest of the sizes above small (0.75
    /// between 0.7 and 0.8).
    /// </summary>
    public float questionfontsize = 0.75f;
    public float mediumfontsize = 0.8f;
    public float smallfontsize = 0.7f;
    /// <summary>
    /// Four music slots and eight sound slots, far fewer than the soundfiles names, so sounds
    /// cannot each keep their own slot.
    /// </summary>
    public GameObject[] Music = new GameObject[4];
    public GameObject[] Sound = new GameObject[8];
    /// <summary>
    /// A fixed 400,000-byte buffer; data longer than that cannot fit and a write past the end
    /// throws.
    /// </summary>
    public byte[] questiondata = new byte[400000];
    /// <summary>
    /// maxcategories must be static or const, because it is read in an instance field initializer.
    /// </summary>
    public string[] categories = new string[maxcategories];
    /// <summary>
    /// category, level, question, correctanswer and wronganswers are parallel, with room for
    /// maxquestions questions.
    /// </summary>
    public int[] category = new int[maxquestions];
    public int[] level = new int[maxquestions];
    public string[] question = new string[maxquestions];
    public string[] correctanswer = new string[maxquestions];
    public string[,] wronganswers = new string[maxquestions, 5];
    /// <summary>
    /// Differs from Answerlevelcount in the case of its name and at index 0, which holds 6 here and
    /// 3 there, so the two names are not interchangeable.
    /// </summary>
    public int[] answerlevelcount = new int[] { 6, 3, 4, 4, 4, 5 };
    /// <summary>
    /// These response and output fields start as the text "NULL" or "null", not as null references,
    /// so a null check does not detect an unset value. The case differs between fields, and string
    /// comparison is case-sensitive.
    /// </summary>
    public string lastResponseWS = "NULL";
    public string lastResponse = "NULL";
    public string lastResponse2 = "NULL";
    public string lastoutput = "null";
    public string lastoutput2 = "null";
    public string lastoutput4 = "NULL";
    /// <summary>
    /// Thirty-two name slots, starting null.
    /// </summary>
    public string[] databasenames = new string[32];
    /// <summary>
    /// Holds up to 256 ids in each of 16 by 8 buckets, with questioncounts keeping one count per
    /// bucket. A bucket index must stay below 16 and 8, and a count must stay at or below 256.
    /// </summary>
    public int[,,] questionids = new int[16, 8, 256];
    public int[,] questioncounts = new int[16, 8];
    /// <summary>
    /// The per-game category and question tables share six rows of two columns, the same six-row
    /// length as questionset, answerstr and Answerlevelcount.
    /// </summary>
    public int[,] gamecategories = new int[6, 2];
    public int[,] gamequestions = new int[6, 2];
    public float paxpos = 30f;
    public float qboxoffset = 80f;
    public string[] answerstr = new string[6];
    /// <summary>
    /// Typed long, so it compares with long-valued times without conversion.
    /// </summary>
    public long resultautotimedelay = 4000L;
    public int[] questionset = new int[6];
    public bool fullscreen = true;
    /// <summary>
    /// Mouse event codes: click, release and drag are 1 to 3. Each fire button N from 1 to 6 has a
    /// down code of 8 + 2N and an up code one higher, so fire3down is 14 and fire3up is 15. Stick
    /// is 22, right after fire6up.
    /// </summary>
    public int mouseeventtypeclick = 1;
    public int mouseeventtyperelease = 2;
    public int mouseeventtypedrag = 3;
    public int mouseeventtypefire1down = 10;
    public int mouseeventtypefire1up = 11;
    public int mouseeventtypefire2down = 12;
    public int mouseeventtypefire2up = 13;
    public int mouseeventtypefire3down = 14;
    public int mouseeventtypefire3up = 15;
    public int mouseeventtypefire4down = 16;
    public int mouseeventtypefire4up = 17;
    public int mouseeventtypefire5down = 18;
    public int mouseeventtypefire5up = 19;
    public int mouseeventtypefire6down = 20;
    public int mouseeventtypefire6up = 21;
    public int mouseeventtypestick = 22;
    /// <summary>
    /// Three music names, which also appear at indices 1 to 3 of soundfiles in the same order.
    /// </summary>
    public string[] musicfiles = new string[] { "SplashScreenTheme", "Board_TriviaVoodoo", "Questions" };
    /// <summary>
    /// Thirty-five sound names in all. The numbered ghost sounds SmGhst01 to SmGhst10 take indices
    /// 11 to 20, so a ghost sound number n is found at index 10 + n.
    /// </summary>
    public string[] soundfiles = new string[]
    {
        string.Empty, "SplashScreenTheme", "Board_TriviaVoodoo", "Questions", "TakePotion", "Moan", "Chimes1", "EvilLaugh", "NewPoof3", "PinSeq5",
        "Heartbeat", "SmGhst01", "SmGhst02", "SmGhst03", "SmGhst04", "SmGhst05", "SmGhst06", "SmGhst07", "SmGhst08", "SmGhst09",
        "SmGhst10", "Coins", "BoneSm01", "Shaker1", "Weird2", "Weird5", "MenuPing", "MenuMusicLooping", "Bgd1", "Bgd2",
        "buttonpress", "WaWaaa", "WinPlayoutLooping", "confirm", "buzzer"
    };
}
