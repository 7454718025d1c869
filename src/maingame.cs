/*
 * Declares the constants and per-instance state of maingame, a Unity MonoBehaviour that also
 * implements Unity IAP's IStoreListener. Because the class is partial, every member here is shared
 * with its other parts. The constants give names to integer codes (game states, plaques, option
 * actions, sound ids and input types) and fix capacities and timings. The fields hold public state
 * for networking, the store, input, layout and animation. Only the static GUIContent has an
 * initializer, so every other field starts at its type default: false, 0, null, or a zeroed Rect
 * or Vector2.
 */
using BestHTTP.WebSocket;

using UnityEngine;
using UnityEngine.Purchasing;



public partial class maingame : MonoBehaviour, IStoreListener
{

	//**********************************************************
	public const string UnitySource = "ANDROID";

	/// <summary>
	/// Ad unit identifiers in the "ca-app-pub-" form: three for Android and, below, two for iOS. As
	/// const strings they are fixed at compile time and cannot be changed at runtime.
	/// </summary>
	public const string ANDROIDADunitId = "ca-app-pub-0000000000000000/0000000000";
	public const string ANDROIDINTunitId = "ca-app-pub-0000000000000000/0000000001";
	public const string ANDROIDINT2unitId = "ca-app-pub-0000000000000000/0000000002";

	public const string iOSadunitId = "ca-app-pub-0000000000000000/0000000003";
	public const string iOSINTunitId = "ca-app-pub-0000000000000000/0000000004";
	//**********************************************************

	public const long joydelaydelay = 300;
	/// <summary>
	/// joydelaydelayinf is a long like joydelaydelay, joydelay and nextjoyscan, so either constant
	/// can be assigned to those fields without a cast. At 1,000,000 it is more than three thousand
	/// times joydelaydelay's 300.
	/// </summary>
	public const long joydelaydelayinf = 1000000;
	/// <summary>
	/// joyxoff (200) and joyyoff (120) are ints, the same type as joyx, joyy, joyxpos and joyypos.
	/// </summary>
	public const int joyxoff = 200;
	public const int joyyoff = 120;

	public const int maxhs = 25;

	/// <summary>
	/// Both network timeouts are longs in milliseconds, as their comments show: 6000 is 6 s and
	/// 35000 is 35 s. networkconnectstart and websocketconnectstart are also longs, so elapsed-time
	/// sums against these limits stay in 64-bit arithmetic.
	/// </summary>
	public const long networktimeout = 6000; //6 sec
    public const long networktimeoutLONG = 35000; //35 sec
    public const int maxwspush = 64;
	/// <summary>
	/// Game state codes for the gamestate and gamestaterestore fields. Every value is distinct:
	/// menus at 10 and 20, networking at 35 and 36, the main flow from 50 to 90 with 64 unused, and
	/// single-player states from 100. A new state needs a number not already taken.
	/// </summary>
	public const int gamestatetestmenu = 10;
	public const int gamestatemainmenu = 20;
	public const int gamestatenetworking = 35;
	public const int gamestatenetworkerror = 36;

	public const int gamestatelogin = 50;
	public const int gamestateboard = 51;
	public const int gamestategamelist = 52;
	public const int gamestatequestion = 53;
	public const int gamestatewinner = 54;
	public const int gamestateloser = 55;
	public const int gamestateloseturn = 56;
	public const int gamestatepassedquestion = 57;
	public const int gamestatetransitionquestion = 58;
	public const int gamestateresult = 59;
	public const int gamestatelist = 60;
	/// <summary>
	/// Some transition codes sit one below their target (68/69, 70/71, 75/76), but
	/// gamestatetransitionquestion (58) is far from gamestatequestion (53). Nothing may assume that
	/// a transition code equals its target minus one.
	/// </summary>
	public const int gamestatetransitioniconhint = 61;
	public const int gamestatetransitioncardhint = 62;
	public const int gamestatetransitionhint = 63;
	public const int gamestatefacebooklogin = 65;
	public const int gamestatesplashscreen = 66;
	public const int gamestateintroscreen = 67;
	public const int gamestatetransitionoptions = 68;
	public const int gamestateoptions = 69;
	public const int gamestatetransitionplaymenu = 70;
	public const int gamestateplaymenu = 71;
	public const int gamestatefriendlist = 72;
	public const int gamestatecatlist2 = 73;
	public const int gamestatedollshelf = 74;
	public const int gamestatetransitionstore = 75;
	public const int gamestatestore = 76;
	public const int gamestategenlist = 77;
	public const int gamestatemanualpin = 78;
	public const int gamestatemanualpinpause = 79;
	public const int gamestatevideoad = 80;
	public const int gamestatestats = 81;

	public const int gamestateautologin = 82;
	public const int gamestategameclosed = 83;
	public const int gamestateswapdolls = 84;
	public const int gamestateaccept = 85;
	public const int gamestatenoFB = 86;
	public const int gamestatewebsocketconnect = 87;
	public const int gamestatewebsocketlogin = 88;

	public const int gamestategamelength = 89;
	public const int gamestatepromomsg = 90;

	/// <summary>
	/// Single-player codes carry the SP suffix and occupy their own block, 100 to 103, above every
	/// multiplayer code.
	/// </summary>
	public const int gamestateboardSP = 100;
	public const int gamestatetransitionquestionSP = 101;
	public const int gamestatequestionSP = 102;
	public const int gamestateresultSP = 103;

	/// <summary>
	/// Capacity limits: the general, game and generic lists, complist and Facebook friends allow
	/// 100 entries, friends 50 and categories 64. Each limit pairs with a Count field declared
	/// further down, such as listCount or catlistCount.
	/// </summary>
	public const int listMax = 100;
	public const int gamelistMax = 100;
	public const int maxFBfriends = 100;
	public const int maxfriends = 50;
	public const int maxgenlist = 100;
	public const int complistMax = 100;
	public const int catlistMax = 64;

	/// <summary>
	/// The seven plaque ids run from 0 to 6 and fit under maxplaques of 8, so index 7 has no named
	/// id.
	/// </summary>
	public const int plaqueexit = 0;
	public const int plaquefblogin = 1;
	public const int plaquefbinvite = 2;
	public const int plaquevideo = 3;
	public const int plaquegameready = 4;
	public const int plaquesavegame = 5;
	public const int plaquestats = 6;
	/// <summary>
	/// plaquetimeset, framedroptimeset and digittimeset are floats, unlike the long millisecond
	/// constants above.
	/// </summary>
	public const float plaquetimeset = 0.75f;
	public const int maxplaques = 8;

	public const float framedroptimeset = 0.3f;
	/// <summary>
	/// Per its comment, frameswinglength is the total swing in pixels, not the swing to each side.
	/// </summary>
	public const float frameswinglength = 1000f; //pixels total swing
	public const int maxframes = 32;

	public const float digittimeset = 1.1f;
	public const int maxdigits = 16;

	public const int maxhintbuttons = 12;

	//ActionOptions
	public const int actionoptionssound = 1;
	/// <summary>
	/// With actionoptionssound at 1, the four option actions run from 1 to 4, so 0 matches none of
	/// them.
	/// </summary>
	public const int actionoptionsmusic = 2;
	public const int actionoptionsconfirm = 3;
	public const int actionoptionsdone = 4;

	public const int maxsounds = 8;

	/// <summary>
	/// Fixed limits for question data: 1000 questions, 16 categories and 8 levels.
	/// </summary>
	public const int maxquestions = 1000;
	public const int maxcategories = 16;
	public const int maxlevels = 8;

	/// <summary>
	/// The inputtype field holds one of these two values. Its int default of 0 equals
	/// inputtypemouse, so input counts as mouse until something assigns inputtypetouch.
	/// </summary>
	public const int inputtypemouse = 0;
	public const int inputtypetouch = 1;

	/// <summary>
	/// defaultfontsize shares the int type of oldfontsize, labelfontsize and boxfontsize.
	/// </summary>
	public const int defaultfontsize = 13;
	/// <summary>
	/// combatduration is 25000 ms, per its comment. It is a long, like lastcombatevent.
	/// </summary>
	public const long combatduration = 25000; //25 seconds

	/// <summary>
	/// Sound ids in this block run from 0 to 25, and 3 has no name.
	/// </summary>
	public const int soundidintrotheme = 0;
	public const int soundidboard = 1;
	public const int soundidquestion = 2;
	public const int soundidselectitem = 4;
	public const int soundidwrong = 5;
	public const int soundidcorrect = 6;
	public const int soundidloseturn = 7;

	public const int soundidpoof = 8;
	public const int soundidpin = 9;
	public const int soundidheartbeat = 10;

	/// <summary>
	/// The ten soul ids are consecutive, so soul n equals soundidsoul0 + n; soul 4, for example, is
	/// 11 + 4 = 15, which is soundidsoul4.
	/// </summary>
	public const int soundidsoul0 = 11;
	public const int soundidsoul1 = 12;
	public const int soundidsoul2 = 13;
	public const int soundidsoul3 = 14;
	public const int soundidsoul4 = 15;
	public const int soundidsoul5 = 16;
	public const int soundidsoul6 = 17;
	public const int soundidsoul7 = 18;
	public const int soundidsoul8 = 19;
	public const int soundidsoul9 = 20;

	public const int soundidcoins = 21;
	public const int soundidbones = 22;
	public const int soundidspirits = 23;
	public const int soundidusetarot = 24;
	public const int soundidgameready = 25;

	public const int soundidselectcategory = 10;
	public const int soundidanswerquestion = 11;
	public const int soundidbutton = 12;
	public const int soundidwinner = 14;
	public const int soundidconfirm = 15;
	public const int soundidbuzzer = 16;

	//**********************************************************
	private static maingame instance;

	/// <summary>
	/// subscribed is a bool and subscribedint an int; both start as false and 0.
	/// </summary>
	public bool subscribed;
	public int subscribedint;

	/// <summary>
	/// These ad and initialization flags all start false.
	/// </summary>
	public bool alreadyinit;
	public bool INTadready;
	public bool ADSon;
	public bool bannercreated;
	public int androidversion;
	//**********************************************************
	public int logoutcount1;
	/// <summary>
	/// Two separate int counters, both starting at 0.
	/// </summary>
	public int logoutcount2;

	/// <summary>
	/// A BestHTTP WebSocket reference that stays null until one is assigned.
	/// </summary>
	public WebSocket webSocket;
	/// <summary>
	/// Two string slots, websocketmsgqueue and websocketmsgqueueNEXT, both null until assigned.
	/// </summary>
	public string websocketmsgqueue;
	public string websocketmsgqueueNEXT;
	public bool websocketsending;
	public int websocketstatus;

	public bool sendingMessage;
	public bool receivedMessage;
	/// <summary>
	/// websocketconnectstart is a long, matching the long timeout constants.
	/// </summary>
	public long websocketconnectstart;
	public int websocketstatusnone;

	/// <summary>
	/// A UTNotifications.Manager reference, together with a bool that starts false.
	/// </summary>
	public UTNotifications.Manager notificationsManager;
	public bool m_notificationsEnabled;

	/// <summary>
	/// controller and extensions have the types Unity IAP passes to IStoreListener.OnInitialized;
	/// unityIAPready starts false.
	/// </summary>
	public IStoreController controller;
	public IExtensionProvider extensions;
	public bool unityIAPready;
	//**********************************************************
	//ADS
	public bool showINTad;
	public bool showPROMO;

	/// <summary>
	/// Rect and Vector2 are structs, so loc and pv start zeroed, never null.
	/// </summary>
	public Rect loc;

	public Vector2 pv;

	public bool specialshown;
	public int screencount;

	/// <summary>
	/// The joystick state is all int and bool values that start at 0 or false.
	/// </summary>
	public int joysticktype;
	public bool checkbuttonsflag;
	public bool joystickactive;
	public int joyactivestate;
	public int joysel1;
	public int joysel2;
	public int lastjoysel2;
	public int joysel3;
	public int joysel4;

	/// <summary>
	/// joydelay and nextjoyscan are longs, matching joydelaydelay and joydelaydelayinf.
	/// </summary>
	public long joydelay;
	public long nextjoyscan;
	public int joyx;
	public int joyy;
	public int joyxpos;
	public int joyypos;

	public bool changefocus;
	public bool changekeyboard;

	/// <summary>
	/// Window size and scale values stored as floats.
	/// </summary>
	public float wxsize;
	public float wysize;

	public float scafht;
	public float scafwd;

	public bool playinggame;
	public bool candleson;

	public int swapdollsindex;
	public int swapdollsdir;

	/// <summary>
	/// References to TVGameData and TVSinglePlayer objects, null until assigned.
	/// </summary>
	public TVGameData gamedata;
	public TVSinglePlayer SPdata;

	public long pingtimer;

	/// <summary>
	/// timer is a float while timeleft is an int, so copying between them needs an explicit
	/// conversion one way.
	/// </summary>
	public float timer;
	public int timeleft;
	public int pintimeloss;
	public float timeleftscale;
	public int bonustime;
	public int NewBoard;
	public int PassQuestion;
 
	/// <summary>
	/// Three Font references, null until assigned.
	/// </summary>
	public Font basefont;
	public Font hintfont;
	public Font ALTfont;

	public int revealflag;

	/// <summary>
	/// The achievement text fields and their coin and flag values.
	/// </summary>
	public string achvtitle;
	public string achvstring;
	public string achvFBstring;
	public int achvcoins;
	public int achvflag;

	//PUSH NOTIFICATIONS
	public bool PushReady;
	/// <summary>
	/// Like PushReady, SentRegister starts false.
	/// </summary>
	public bool SentRegister;

	public int SALEactive;

	/// <summary>
	/// Five separate strings, each null until assigned.
	/// </summary>
	public string ac1;
	public string ac2;
	public string ac3;
	public string ac4;
	public string ac5;
	//**********************************************************
	public WWW unityurl;
	/// <summary>
	/// pingingserver starts false and currentcritical starts 0.
	/// </summary>
	public bool pingingserver;
	public int currentcritical;
	//**********************************************************
	public string nextlink;
	/// <summary>
	/// nextlink is a string and nextlinkcritical an int, mirroring the currentcritical int above.
	/// </summary>
	public int nextlinkcritical;

	public bool DATAOK;

	/// <summary>
	/// startgamelink is stored with two int category values.
	/// </summary>
	public string startgamelink;
	public int startgamecat1;
	public int startgamecat2;
	//**********************************************************
	public int Flags;
	/// <summary>
	/// networkconnectstart is a long, the same type as networktimeout and networktimeoutLONG.
	/// </summary>
	public long networkconnectstart;
	/// <summary>
	/// These six www-prefixed fields have the same names and types as the buffer and tag fields
	/// declared later (bufflength, bytes_read, buffpos, curtag, curtagend, curtagvalue), so they
	/// form two separate sets of the same shape.
	/// </summary>
	public int wwwbufflength;
	public int wwwbytes_read;
	public int wwwbuffpos;
	public string wwwcurtag;
	public string wwwcurtagend;
	public string wwwcurtagvalue;
	//**********************************************************
	public int databasepurchaseindex;
	public int LoginTypeNone;

	/// <summary>
	/// Holds one of the gamestate constants. Its default of 0 matches none of them until it is set.
	/// </summary>
	public int gamestate;
	/// <summary>
	/// A second slot of the same int type, for a state code.
	/// </summary>
	public int gamestaterestore;

	public float mydollframexloc;
	public float mydollframeyloc;
	//**********************************************************
	public long dbID;
	public int GID;

	public int selectedgame;
	/// <summary>
	/// againID is a long like dbID, stored with a name string and a doll int.
	/// </summary>
	public long againID;
	public string againName;
	public int againDoll;

	public float marksxloc;
	public float marksyloc;

	public string listtitle;

	/// <summary>
	/// Position and count pairs for each list. Their limits are the Max constants above.
	/// </summary>
	public int listPos;
	public int listCount;

	public int gamelistCount;
	public int gamelistPos;

	public int friendCount;

	public int gamestarttype;
	public int gamestarttyperandom;

	public int genlistCount;
	public int genlistPos;

	public string genlisttext;

	public int genlistaction;
	public int genliststarttype;

	public int complistCount;
	public int complistPos;

	public int catlistCount;
	public int catlistPos;
	public int catlistID;

	public int catselected;
	public int catMenuCount;
	public int catBackCount;

	public int shelfdollbase;
	public int opponentindex;
	public int CurrentDoll;
	public int PurchaseDoll;

	public string DollsString;
	public int YouSpiritTarot;

	public int youdoll;

	/// <summary>
	/// The you and opp groups have the same shape: pins, drawpins and a locs string.
	/// </summary>
	public int youpins;
	public int drawyoupins;
	public string youlocs;

	public int youextratime;
	public int youlesstime;
	public int youtime;
	public int youmoreanswers;
	public int youlessanswers;
	public int youanswers;

	public string oppname;
	public int oppdoll;
	public int opppins;
	public int drawopppins;
	public string opplocs;

	//player stats
	public int coins;
	/// <summary>
	/// Player stat counters are ints, but tokentime is a long.
	/// </summary>
	public int swaps;
	public int skips;
	public int tokens;
	public long tokentime;

	public int acceptchallenges;
	public int noads;
	public int unlimitedtokens;
	public int dolltokens;

	public int wins;
	public int losses;
	public int pins; //placed by the player
	public int correct;
	public int wrong;
	public int coinsused;

	/// <summary>
	/// gamesready is a long, wider than the other stat counters.
	/// </summary>
	public long gamesready;

	public bool challengeready;
	public bool defeatready;
	public bool winnerready;

	//state control
	public int qboxstate;
	/// <summary>
	/// qboxfade and qboxscale are floats next to the int qboxstate.
	/// </summary>
	public float qboxfade;
	public float qboxscale;

	/// <summary>
	/// videoadstimer, intadstimer and promotimer are longs, unlike float timers such as dollstimer.
	/// </summary>
	public long videoadstimer;
	public long intadstimer;

	public long promotimer;

	public int dollsstatus;
	public float dollstimer;

	public float GRglowalpha;
	public int GRglowstatus;

	public int digittypeminus1;

	public int manualpincount;
    public float manualpinxplus;
    public int manualpindir;

	public float floatdoll1yplus;
	public int floatdoll1dir;

	public int resultaction;
	public int resultactionset;

	public int logostatus;
	public float logotimer;
	public float logoalpha;

	public int dollshelfstatus;
	public int dollshelftitle;
	public int dollshelfmessage;
	public float dollshelftimer;

	/// <summary>
	/// Each animated element here (doll shelf, net alert, alert, info, card, icon, category scroll
	/// and hint) declares the same six floats: xloc, yloc, xlocfinal, ylocfinal, xdist and ydist.
	/// </summary>
	public float dollshelfxloc;
	public float dollshelfyloc;
	public float dollshelfxlocfinal;
	public float dollshelfylocfinal;
	public float dollshelfxdist;
	public float dollshelfydist;
	public float dollshelfalpha;

	public float alerttimeout;
	public int netalertstatus;
	public int netalerttitle;
	public int netalertmessage;
	public float netalerttimer;

	public float netalertxloc;
	public float netalertyloc;
	public float netalertxlocfinal;
	public float netalertylocfinal;
	public float netalertxdist;
	public float netalertydist;

	public int alertstatus;
	/// <summary>
	/// The alert mixes string text fields with int index, type and coin values; the info panel
	/// below uses ints for its title and message.
	/// </summary>
	public int alertindex;
	public int alerttype;
	public string alerttitle;
	public string alertmessage;
	public string alertbutton;
	public int alertcoins;
	public float alerttimer;

	public float alertxloc;
	public float alertyloc;
	public float alertxlocfinal;
	public float alertylocfinal;
	public float alertxdist;
	public float alertydist;
	public float alertscale;

	/// <summary>
	/// Tarot highlight state: an int status, a count, a scale and a timer.
	/// </summary>
	public int tarotHLstatus;
	public int tarotHLcount;
	public float tarotHLscale;
	public float tarotHLtimer;

	public int promostatus;
	public float promoscale;
	public float promoxloc;
	public float promoyloc;

	public float neticontimer;
	public int neticonval;

	public int infostatus;
	public int infoindex;
	public int infotype;
	public int infotitle;
	public int infomessage;

	public float infotimer;

	public float infoxloc;
	public float infoyloc;
	public float infoxlocfinal;
	public float infoylocfinal;
	public float infoxdist;
	public float infoydist;

	public int infohelpscreen;
	public int tarotselected;
	/// <summary>
	/// A GameObject reference for the card, null until assigned.
	/// </summary>
	public GameObject gobjcard;

	public int cardindex;
	public int cardstatus;
	public float cardtimer;

	public float cardxloc;
	public float cardyloc;
	public float cardxlocfinal;
	public float cardylocfinal;
	public float cardxdist;
	public float cardydist;
	/// <summary>
	/// The card and icon groups add xrot, zrot and scale floats on top of the six position floats.
	/// </summary>
	public float cardxrot;
	public float cardzrot;
	public float cardscale;

	public int iconindex;
	public int iconstatus;
	public float icontimer;

	public float iconxloc;
	public float iconyloc;
	public float iconxlocfinal;
	public float iconylocfinal;
	public float iconxdist;
	public float iconydist;
	public float iconxrot;
	public float iconzrot;
	public float iconscale;

	public int catscrollstatus;
	public float catscrolltimer;
	/// <summary>
	/// catscrolltimeset is an instance field, while the other timesets are constants.
	/// </summary>
	public float catscrolltimeset;

	public float catscrollxloc;
	public float catscrollyloc;
	public float catscrollxlocfinal;
	public float catscrollylocfinal;
	public float catscrollxdist;
	public float catscrollydist;

	public int scrollindex;
	public int returnfromtransitionstate;

	public int hintshown;
	public int hintindex;
	public int hinttype;
	public int hintstatus;
	public float hintpulse;
	public int hintcount;

	public float hinttimer;
	public float hintxloc;
	public float hintyloc;
	public float hintxlocfinal;
	public float hintylocfinal;
	public float hintxdist;
	public float hintydist;
	public float hintxrot;
	public float hintzrot;
	public float hintscale;

	public int cardhintindex;
	/// <summary>
	/// Card hint state: status, timer and scale, with no position floats.
	/// </summary>
	public int cardhintstatus;
	public float cardhinttimer;
	public float cardhintscale;

	//RESULT
	public int resultstatus;
	/// <summary>
	/// Result state: an int status and a float timer.
	/// </summary>
	public float resulttimer;

	public float coinslidetime;
	/// <summary>
	/// coinslidecount is an int, while coinslidetime, coinslidex and coinslidey are floats.
	/// </summary>
	public int coinslidecount;

	public float coinslidex;
	public float coinslidey;


	public int pinsactiveshort;

	public string currentgamecategory;
	public int currentgamewinpins;

	//**********************************************************
    public int QCount;
    /// <summary>
    /// Three int counters next to QCount.
    /// </summary>
    public int WCount;
    public int AnswerCount;

	public int menucount;

	public int questionindex;
	public int answercount;

	/// <summary>
	/// purchasecoins10 is an int that starts at 0.
	/// </summary>
	public int purchasecoins10;
    // GfxTexture
    public Texture2D texturesubscribed;
    /// <summary>
    /// Texture2D references, each null until assigned. Many pair by name with a GameObject in the
    /// next group.
    /// </summary>
    public Texture2D textureGRglow;
    public Texture2D texturecatscroll;
    public Texture2D texturestats;
    public Texture2D texturestats1;
    public Texture2D texturestats2;
    public Texture2D texturestats3; //blank
    public Texture2D texturestats5;
    public Texture2D texturetimercover;
    public Texture2D texturerope;
    public Texture2D texturepinhead;
    public Texture2D texturepinlife;
    public Texture2D textureframesextra;
    public Texture2D textureframesextra2;
    public Texture2D texturepurchasedoll;
    public Texture2D texturemyshelfdoll;
    public Texture2D texturedollframe;
    public Texture2D texturedollframelock;
    public Texture2D texturemydollframe;
    public Texture2D texturealertbutton;
    public Texture2D texturedolltoken;
    public Texture2D texturepromo;
    public Texture2D texturehintpopup;
    public Texture2D texturehintpopup2;
    public Texture2D texturesale;
    public Texture2D texturebgwebs;
    public Texture2D texturedolltxt;
    public Texture2D texturelogo;
    public Texture2D textureintrosplash;
    public Texture2D texturebg;
    public Texture2D textureshadow;
    public Texture2D texturebgleft;
    public Texture2D texturebgright;
    public Texture2D texturebgmenu;
    public Texture2D textureshelves;
    public Texture2D texturebottom;
    public Texture2D texturecabinet;
    public Texture2D texturewebs;
    public Texture2D texturetop;
    public Texture2D textureheadpiece;
    public Texture2D textureplacepin;
    public Texture2D texturewinbanner;
    public Texture2D texturelosebanner;

    // Gobj
    public GameObject gobjSubscribed;
    /// <summary>
    /// GameObject references for sprites and text, each null until assigned.
    /// </summary>
    public GameObject gobjGRglow;
    public GameObject gobjCatScroll;
    public GameObject gobjCatScrollText;
    public GameObject gobjPlacePin;
    public GameObject gobjStats5;
    public GameObject gobjStatsText1;
    public GameObject gobjStatsText2;
    public GameObject gobjStatsText3;
    public GameObject gobjStatsText4;
    public GameObject gobjTimerCover;
    public GameObject gobjLogo;
    public GameObject gobjSmoke;
    public GameObject gobjWinBanner;
    public GameObject gobjLoseBanner;
    public GameObject gobjBG;
    public GameObject gobjShadow;
    public GameObject gobjBGLeft;
    public GameObject gobjBGRight;
    public GameObject gobjBGMenu;
    public GameObject gobjSale;
    public GameObject gobjBGWebs;
    public GameObject gobjBGDollTxt;
    public GameObject gobjShelves;
    public GameObject gobjPurchaseDoll;
    public GameObject gobjMyShelfDoll;
    public GameObject gobjMyDollFrame;
    public GameObject gobjMyPictureDoll;
    public GameObject gobjBottom;
    public GameObject gobjCabinet;
    public GameObject gobjWebs;
    public GameObject gobjTop;
    public GameObject gobjHeadPiece;
    public GameObject gobjIntroSplash;
    public GameObject gobjHintPopup;
    public GameObject gobjHintPopup2;
    public GameObject gobjQuestionText;
    public GameObject gobjNetAlert;
    public GameObject gobjNetAlertTitleText;
    public GameObject gobjNetAlertMessageText;
    public GameObject gobjInfo;
    public GameObject gobjInfoTitleText;
    public GameObject gobjInfoMessageText;
    public GameObject gobjPlayerNameText;
    public GameObject gobjSplashText;
    public GameObject gobjAlert;
    public GameObject gobjAlertTitleText;
    public GameObject gobjAlertMessageText;
    public GameObject gobjAlertButtonText;
    public GameObject gobjPromo;

    // MoreStuff
    public float hpxloc;
    /// <summary>
    /// Layout positions and sizes stored as floats.
    /// </summary>
    public float hpyloc;
    public float shelfxloc;
    public float shelfyloc;
    public float questionxloc;
    public float questionyloc;
    public int currentshelfdoll;
    public int dollframeselected;
    public int tarotspirit;
    public int hintindexselectitem;
    public int questiontypenone; //tarot
    /// <summary>
    /// convx and convy are two separate floats.
    /// </summary>
    public float convx;
    public float convy;
    public float cancelxloc;
    public float cancelyloc;
    public float cancelxsize;
    public float cancelysize;
    public float codeentryxloc;
    public float codeentryyloc;
    public float codeentryxsize;
    public float codeentryysize;
    public float codecancelxloc;
    public float codecancelyloc;
    public float codecancelxsize;
    public float codecancelysize;

    /// <summary>
    /// Two Rect structs that start zeroed.
    /// </summary>
    public Rect wndiblist;
    public Rect wndoblist;

    /// <summary>
    /// Screen edge and scale factors, all floats starting at 0.
    /// </summary>
    public float leftedge;
    public float rightedge;
    public float scale;
    public float hscale;
    public float vscale;
    public float inputxoffset;
    public int oldfontsize;
    public float textysize;

    /// <summary>
    /// Static, so a single GUIContent is shared by every maingame instance. It is created once, and
    /// whatever text or image is set on it stays until overwritten.
    /// </summary>
    public static GUIContent content = new GUIContent();
    /// <summary>
    /// A GUISkin reference, null until assigned.
    /// </summary>
    public GUISkin voodooskin;

    /// <summary>
    /// Holds an int of the same type as the soundidsoul constants.
    /// </summary>
    public int lastsoulsound;

    //**********************************************************
    public int bufflength;
    public int bytes_read;
    public int buffpos;
    public string curtag;
    public string curtagend;
    public string curtagvalue;
    //**********************************************************
    //TRIVIA VARS
    public int categorycount;
    /// <summary>
    /// Trivia counts, all starting at 0.
    /// </summary>
    public int questioncount;
	
	public string categorytitle;
	
    /// <summary>
    /// Database and answer indexes, all ints starting at 0.
    /// </summary>
    public int databasecount;
    public int currentdatabase;
    public int selecteddatabase;
    public int questionid;
    public int selectedanswer;
    public int correctanswerind;
    public int highlightanswerind;
    public int chosenanswerind;
    //**********************************************************
    //Facebook Server Vars
    public float fbrecxloc;
    /// <summary>
    /// Facebook, confirm and panic coordinates; panicyspd is a float like its position.
    /// </summary>
    public float fbrecyloc;
    public float confirmxloc;
    public float confirmyloc;
    public float panicxloc;
    public float panicyloc;
    public float panicyspd;
    //**********************************************************
    public string questionstr;
    /// <summary>
    /// resultautotime is a long, unlike the float timers.
    /// </summary>
    public long resultautotime;
    public int correctwrong;
    /// <summary>
    /// Holds inputtypemouse or inputtypetouch.
    /// </summary>
    public int inputtype;
    public int mouseyoffset;
    public int labelfontsize;
    public int boxfontsize;
    public bool FBinputlock;
    public bool testcode;
    public bool joyevent;
    /// <summary>
    /// Mouse state: bool flags, an int event type and float coordinates.
    /// </summary>
    public bool mouseevent;
    public bool mouselocked;
    public int mouseeventtype;
    public float mousex;
    public float mousey;
    public float lastmousex;
    public float lastmousey;
    /// <summary>
    /// deltay is a float and mousehasdragged a bool, both starting at 0 or false.
    /// </summary>
    public float deltay;
    public bool mousehasdragged;
    /// <summary>
    /// Three bool flags, all starting false.
    /// </summary>
    public bool repaint;
    public bool redraw;
    public bool running;
    //**********************************************************
    public float faderatemusic;
    /// <summary>
    /// Music ids are ints; musicvolume and maxvolume are floats.
    /// </summary>
    public int lastmusicid;
    public int nextmusicid;
    public float musicvolume;
    public float maxvolume;
    public bool loopaudio;
    public int musicstate;
    public int musictype;
    /// <summary>
    /// lastcombatevent is a long, matching combatduration.
    /// </summary>
    public long lastcombatevent;
    //**********************************************************
}
