/*
 * Runs one Unity component's frame loop and screen input for a question-and-answer game. Start
 * calls init once; init sets server addresses, loads saved data, fonts, images and sounds, derives
 * scale factors from a 1920x1080 virtual layout, starts the store and ad setup, and resets the
 * game. Each Update then runs timers and animations, music, input and networking in that order,
 * while OnGUI draws the screen that gamestate selects. Mouse input is converted to virtual-layout
 * coordinates and goes first to any open overlay, then to the current state's handler. A small tag
 * reader fills the question tables from a text resource.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.IO;
using System;
using System.Collections.Generic;

public partial class maingame : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Lazily creates a new GameObject carrying this component the first time instance is null, so
    /// callers always get a non-null object.
    /// </summary>
    public static maingame Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("maingame").AddComponent<maingame>();
            }
            return instance;
        }
    }

    public static int wspush = 0;
    /// <summary>
    /// WSready, WScom and WSdata are parallel static arrays of 64 slots indexed alike, so one index
    /// addresses one entry across all three.
    /// </summary>
    public static int[] WSready = new int[64];
    public static string[] WScom = new string[64];
    public static string[] WSdata = new string[64];

    private static int achvinvite = 2;

    public static List<object> FBfriends = null;

    public static int maxdollframes = 6;

    /// <summary>
    /// Shared scratch result of the text-measuring helpers below: each of them overwrites it, so a
    /// caller must read it right after its own measuring call.
    /// </summary>
    public	static Vector2 size = new Vector2(0f,1f);
    public static Vector2 size2 = new Vector2(0f, 1f);

    public static int versionstr = 106;

	public static float OBJbasefontsize = 24f;
	/// <summary>
	/// Static initializers run in text order, so this copies the 24 above and OBJanswerfontsize
	/// then becomes 24 * 0.75 = 18; moving these lines would change those values.
	/// </summary>
	public static float OBJfontsize = OBJbasefontsize;
	public static float OBJanswerfontsize =OBJfontsize*.75f;
	public static float OBJfont1basesize = 16f;
	public static float OBJfont1questionsize = 32f;
	public static float OBJfont1answersize = 32f;
	public static float OBJfont1alertsize = 32f;
	public static float ALTbasefontsize = 16f;
	public  static float ALTfontsize = 24f;
	public static float basefontsize = 50f;

    public void OnApplicationQuit()
    {
    }


    void OnApplicationPause(bool pauseStatus)
    {
    }

    void Start()
    {
        init();
    }

    void OnApplicationFocus(bool focusStatus)
    {
    }

    /// <summary>
    /// Converts DateTime ticks, which are 100 ns each, to milliseconds; the zero point is
    /// DateTime's, so only differences and comparisons between two calls are meaningful.
    /// </summary>
    public static long CurrentTimeMillis() {
        return System.DateTime.UtcNow.Ticks/TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// Returns 0 after printing the error when the text is not a valid integer, so a malformed tag
    /// value in the question data becomes category or skill 0 instead of stopping the parse.
    /// </summary>
    private int parseint(string stem1)
    {
        int k;
        try
        {
            k = Convert.ToInt32(stem1);
        }
        catch (FormatException fe) { print(fe); k = 0; }
        return k;
    }
    private static long parselong(String stem1)
    {
        long g;
        try
        {
            g = Convert.ToInt64(stem1);
        }
        catch (FormatException fe) { print(fe); g=0; }
        return g;
    }

    /// <summary>
    /// Throttled to one real check every 5000 ms: calls before nextjoyscan return at once, and each
    /// check sets joystickactive from whether any joystick names are reported.
    /// </summary>
    private void scanforjoysticks()
    {
        if (CurrentTimeMillis() < nextjoyscan)
        { return; }
        nextjoyscan = CurrentTimeMillis() + 5000;
        if (Input.GetJoystickNames().Length > 0)
        {
            joystickactive = true;
        }
        else
        {
            joystickactive = false;
        }

    }

	public void init()
    {
        initpush();
        pingtimer = CurrentTimeMillis();
        content = new GUIContent("blank");
        
        wxsize = 1920f;
        wysize = 1080f;

        // An orthographic size of half the 1080 virtual height makes one world unit match one
        // virtual pixel vertically.
        Camera.main.orthographicSize = wysize / 2f;

        running = true;
        joyxpos = Screen.width / 2;
        joyypos = Screen.height / 2;
        scanforjoysticks();
        initmusic();
        // liveweb picks between the remote server and localhost; every HTTP address carries the
        // same versionstr so the server receives the client version with each action.
        if (liveweb)
        {
            gameurlWS = "ws://www.game-server.example:8080/TriviaVoodoo/websocketServerEndpoint";
            gameurl = "http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=2000&VER="+versionstr;
            gameurlRM = "http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=2001&VER="+versionstr;
            gameurlFB = "http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=2002&VER="+versionstr;
            gameurlSP = "http://www.game-server.example:8080/TriviaVoodoo/TriviaVoodoo?action=3000&VER="+versionstr;
        }
        else
        {
            gameurlWS = "ws://localhost:8080/TriviaVoodoo/websocketServerEndpoint";
            gameurl = "http://localhost:8080/TriviaVoodoo/TriviaVoodoo?action=2000&VER="+versionstr;
            gameurlRM = "http://localhost:8080/TriviaVoodoo/TriviaVoodoo?action=2001&VER="+versionstr;
            gameurlFB = "http://localhost:8080/TriviaVoodoo/TriviaVoodoo?action=2002&VER="+versionstr;
            gameurlSP = "http://localhost:8080/TriviaVoodoo/TriviaVoodoo?action=3000&VER="+versionstr;
        }
        gamedata = new TVGameData();
        SPdata = new TVSinglePlayer();
        // Saved data is loaded before DeviceID is set, so the current device's identifier
        // overwrites any stored value.
        loaddata();
        loaddataSP();
        gamedata.DeviceID = SystemInfo.deviceUniqueIdentifier;
        createdevicepassword();
        hintfont = Resources.Load("Arial",typeof(Font) ) as Font;
        basefont = Resources.Load("KALLAMAR", typeof(Font)) as Font;
        ALTfont = Resources.Load("Armageda Wide", typeof(Font)) as Font;
        // scale maps virtual pixels to screen pixels by height. For example, a 1024x768 screen
        // gives scale 768/1080 = 0.711, aspect 1.333 and testxsize 1440, so leftedge = (1920 -
        // 1440) / 2 = 240 and rightedge = 1680; a 16:9 screen gives testxsize 1920 and edges 0 and
        // 1920.
        scale = Screen.height / wysize;
        float aspect = ((float)Screen.width)/((float)Screen.height);
        float testxsize = wysize*aspect;
        if (testxsize < wxsize)
        {
            leftedge = (wxsize - testxsize) / 2;
            rightedge = wxsize - leftedge;
        }
        else
        {
            leftedge = (wxsize - testxsize) / 2;
            rightedge = wxsize - leftedge;
        }
        // Horizontal offset added to converted mouse x. For a 2560x1080 screen scale is 1, so the
        // offset is (1920 - 2560) / 2 = -320, and a click at screen x 320 maps to virtual x 0.
        inputxoffset = (wxsize - Screen.width / scale) / 2;
        hscale = Screen.width / 1920f;
        vscale = Screen.height / 1080f;
        loadstockimages();
        loadsounds();
        Resources.UnloadUnusedAssets();
        // A source of "FB" forces the login type to LoginTypeFB before the game is reset.
        if(UnitySource.Equals("FB"))
        {
            gamedata.LoginType = LoginTypeFB;
        }
		initunityIAP();
		initADSprimeANDROID();
		initinterstitialAD();
		resetgame();
    }

    /// <summary>
    /// Each of the three timers uses 0 for inactive; once the current time passes a set timer, the
    /// timer is only cleared back to 0 here.
    /// </summary>
    private void handlegamestate()
    {
        if (videoadstimer != 0 && CurrentTimeMillis() > videoadstimer)
        {
            videoadstimer = 0;
        }

        if (intadstimer != 0 && CurrentTimeMillis() > intadstimer)
        {
            intadstimer = 0;
        }

        if (promotimer != 0 && CurrentTimeMillis() > promotimer)
        {
            promotimer = 0;
        }

        // Every per-frame handler runs on every frame whatever the state; each is expected to act
        // only when its own element is active.
        handlenotifcations();
        registerpush();
        handleWSpush();
        handleswapdolls();
        handlenetworkicon();
        handlechallenge();
        handledefeat();
        handlewinner();
        handlecatscroll();
        handleplaques();
		handletarot();
		handletarotHL();
		handletarotcard();
        handleicon();
		handledigits();
		handlecoinslide();
        handlepinhead();
        handlequestionanimation();
		handleiconhint();
		handlecardhint();
		handleresult();
		handlelogo();
        handlemanualpin();
        handlefloatdolls();
        handlepromo();
        handlealert();
        handlenetworkalert();
        handleinfo();
        handledollshelf();
        handlewinnerloser();
        handlebuffs();
        handlebg();
        handleframes();
        handleframeswing();

        // The question timers are checked only in the two question states, so time cannot run out
        // on a question while any other screen is showing.
        if (gamestate == gamestatequestion)
        {
            checktimeexpired();
        }
if (gamestate == gamestatequestionSP)
        {
            checktimeexpiredSP();
        }
        
    }

    void OnGUI()
    {
        // GUI measuring works only inside OnGUI, so the text line height is computed lazily on the
        // first GUI pass and cached in textysize, where 0 means not yet measured.
        if (textysize == 0)
        {
            gettextsize("TEST", basefontsize);
            textysize = size.y;
            // Outside the "WEB", "FB" and "KONG" sources the height is multiplied by
            // plaquetimeset; those three sources use scale * 1.25 instead.
            if (!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG"))
            {
                textysize *= plaquetimeset;
            }
            else
            {
                textysize *= scale * 1.25f;
            }
        }
        // Cleared at the start of each GUI pass before any screen is drawn.
        checkbuttonsflag = false;

        // An info status of 2 draws only the info screen and returns, so no gamestate screen is
        // drawn beneath it in that pass.
        if (infostatus == 2)
        {
            checkdrawinfoUI();
            return;
        }


			 if (gamestate == gamestatenoFB) {
			drawnoFBUI();
		}


		 if (gamestate == gamestatemainmenu) {
			checkpingserver();
			drawmainmenuUI();
		}

		 if (gamestate == gamestatelogin) {
			drawloginUI();
		}
		 if (gamestate == gamestateboard) {
			drawboardUI(false);
			// On the board, a clear bit for the selected hint in gamedata.Hints3 (masked by
			// powertable) starts the hint transition; once that bit is set, the reveal check runs
			// instead.
			if ((gamedata.Hints3 & powertable [hintindexselectitem]) == 0) {
				inittransitionhint (hintindexselectitem, gamestateboard);	
			} else {
				checkinitreveal ();
			}
		}

		 if (gamestate == gamestateboardSP) {
            drawboardSPUI ();
		}

		 if (gamestate == gamestatequestion) {
			drawquestionUI ();
			checkforotherhints();
		}

		 if (gamestate == gamestatequestionSP) {
            drawquestionSPUI ();
		}

		 if (gamestate == gamestatewinner) {
			drawwinnerUI();
		}

		 if (gamestate == gamestateloseturn) {
			drawloseturnUI();
		}

		 // The result and both manual-pin states reuse the question screen, so the question stays
		 // visible behind them.
		 if (gamestate == gamestateresult ||gamestate == gamestatemanualpin || gamestate == gamestatemanualpinpause) {
			drawquestionUI();
		}

		 if (gamestate == gamestatesplashscreen) {
			drawsplashscreenUI();
		}

		 if (gamestate == gamestateintroscreen) {
			drawintroscreenUI();
		}


		 // The passed-question state draws the board with its flag set to true, while the normal
		 // board state passes false.
		 if (gamestate == gamestatepassedquestion) {
			drawboardUI(true);	
		}

		 if (gamestate == gamestateloser) {
			drawloserUI();
		}
		// These two flags are cleared after drawing, so they last for only one GUI pass.
		changefocus = false;
        changekeyboard = false;
    }

    public void loadsounds()
    {
 }

    void Update()
    {
        // Order per frame: state timers and animations, music, input, then the network socket, so
        // input handlers see animation state already advanced for this frame.
        handlegamestate();
        handlemusic();
        handleinput();
        managenetworkWS();
    }
    private	void	handleinput()
    {
        // While FBinputlock is set, all input is ignored, including the Android back key.
        if(FBinputlock)
        {
            return;
        }

        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            // On Android the Escape key is the hardware back button, and pressing it logs the
            // player out.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
            {
                processlogout();
            }
        }

        // 50000 puts the pointer far off every virtual screen area, so any handler that reads
        // mousex or mousey on a frame with no new event sees no hit.
        mousex = 50000;
        mousey = 50000;
        handlejoystick();
        if (inputtype == 0)
        {
            // A held button that was not pressed this frame counts as a drag; the press frame
            // itself is reported below as a click, so a single frame never produces both.
            if (UnityEngine.Input.GetMouseButton(0) && UnityEngine.Input.GetMouseButtonDown(0) == false && mouselocked == false)
            {
                mouseevent = true;
                mouseeventtype = mouseeventtypedrag;
                Vector3 vec = UnityEngine.Input.mousePosition;
                mousex = (int)(vec.x * 1f);
                // Unity's mousePosition starts at the bottom-left, while GUI rectangles start at
                // the top-left, so y is flipped against the screen height.
                mousey = Screen.height - (int)(vec.y * 1f);
                checkhandledragwindow();
                lastmousex = mousex;
                lastmousey = mousey;
            }
            if (UnityEngine.Input.GetMouseButtonDown(0) && mouselocked == false)
            {
                mouseevent = true;
                mouseeventtype = mouseeventtypeclick;
                Vector3 vec = UnityEngine.Input.mousePosition;
                mousex = (int)(vec.x * 1f);
                mousey = Screen.height - (int)(vec.y * 1f);
                lastmousex = mousex;
                lastmousey = mousey;
            }
            // On release, a locked mouse is only unlocked and a finished drag only clears its
            // flag; a release event is raised only when neither was set.
            if (UnityEngine.Input.GetMouseButtonUp(0))
            {
                if (mouselocked == true)
                {
                    mouselocked = false;
                }
                else 
                {
                    if (mousehasdragged == true)
                    {
                        mousehasdragged = false;
                    }
                    else
                    {
                        mouseevent = true;
                        mouseeventtype = mouseeventtyperelease;
                        Vector3 vec = UnityEngine.Input.mousePosition;
                        mousex = (int)(vec.x * 1f);
                        mousey = Screen.height - (int)(vec.y * 1f);
                    }
                }
            }
        }


        // While a drag is in progress no event is dispatched, even if a click or release was
        // recorded above.
        if (mousehasdragged == true)
        {
            return;
        }
        if (mouseevent == false)
        {
            return;
        }


        int mx = 0;
        int my = 0;
        int tmousex = (int)mousex;
        int tmousey = (int)mousey;
        // Screen pixels are converted to the 1920x1080 virtual layout that the link checks use.
        // For example, on a 1280x720 screen scale is 0.667 and the offset is 0, so a click at
        // (640, 360) becomes (960, 540).
        mx = (int)((mousex / scale) + inputxoffset);
        my = (int)(mousey / scale);
        // The event is consumed here, so each recorded event reaches exactly one of the dispatch
        // paths below.
        mouseevent = false;

        // Overlays are checked in a fixed priority of promo, alert, network alert, then info, and
        // the first open one takes the click so nothing underneath reacts.
        if (promostatus != 0)
        {
            checkpromoclick(mx, my);
            return;
        }

        if (alertstatus != 0)
        {
            checkalertclick(mx, my);
            return;
        }

        if (netalertstatus != 0)
        {
            checknetworkalertclick(mx, my);
            return;
        }

        if (infostatus != 0)
        {
            checkinfoclick(mx, my);
            return;
        }

        // Frame buttons are live in these list and menu states, and plaque links in every state
        // except the hint transition; both are checked before, and beside, the state's own
        // handler.
        if (gamestate == gamestateoptions || gamestate == gamestateplaymenu || gamestate == gamestatefriendlist || gamestate == gamestategamelist || gamestate == gamestatecatlist2
            || gamestate == gamestatesplashscreen || gamestate == gamestatemainmenu || gamestate == gamestateboard || gamestate == gamestatestore || gamestate == gamestategenlist
            || gamestate == gamestatedollshelf || gamestate == gamestatelist || gamestate == gamestatestats || gamestate == gamestategamelength)
        {
            checkframesclicked(mx, my);
        }
        if (gamestate != gamestatetransitionhint)
        {
            checkplaquelinks(mx, my);
        }

        if (gamestate == gamestateoptions)
        {
            checkoptionslinks(mx, my);
            return;
        }
        if (gamestate == gamestatestats)
        {
            checkstatslinks(mx, my);
            return;
        }
        if (gamestate == gamestatemanualpin)
        {
            checkmanualpinlinks(mx, my);
            return;
        }
        if (gamestate == gamestateboard)
        {
            checkboardlinks(mx, my);
            return;
        }
if (gamestate == gamestateboardSP)
        {
            checkboardSPlinks(mx, my);
            return;
        }


        if (gamestate == gamestatetestmenu)
        {
            checkmenulinks(mx, my);
            return;
        }

        if(gamestate == gamestatedollshelf)
        {
            checkdollshelflinks(mx, my);
            return;
        }

        if (gamestate == gamestatesplashscreen)
        {
            checksplashscreenlinks(mx, my);
            return;
        }

        if (gamestate == gamestateintroscreen)
        {
            checkintroscreenlinks(mx, my);
            return;
        }

        // The main menu uses the same link checker as the test menu.
        if (gamestate == gamestatemainmenu)
        {
            checkmenulinks(mx, my);
            return;
        }
        if (gamestate == gamestatelogin)
        {
            checkframesclicked(mx, my);
            return;
        }
        if (gamestate == gamestatequestion)
        {
            // Question screens also receive the raw screen coordinates, unlike the other handlers,
            // which get only virtual-layout coordinates.
            checkquestionlinks(mx, my,tmousex,tmousey);
            return;
        }
        if (gamestate == gamestatequestionSP)
        {
            checkquestionSPlinks(mx, my,tmousex,tmousey);
            return;
        }
        if (gamestate == gamestatewinner)
        {
            checkwinnerlinks(mx, my);
            return;
        }
        if (gamestate == gamestateloseturn)
        {
            checkloseturnlinks(mx, my);
            return;
        }
        // The result state accepts no clicks beyond the frame and plaque checks above.
        if (gamestate == gamestateresult)
        {
            return;
        }
        if (gamestate == gamestatepassedquestion)
        {
            checkpassedquestionlinks(mx, my);
            return;
        }
        if (gamestate == gamestatetransitioniconhint)
        {
            checktransitioniconhintlinks(mx, my);
            return;
        }
        if (gamestate == gamestatetransitionhint)
        {
            checktransitionhintlinks(mx, my);
            return;
        }
        if (gamestate == gamestatetransitioncardhint)
        {
            checktransitioncardhintlinks(mx, my);	
            return;
        }
        if (gamestate == gamestateloser)
        {
			checkloserlinks(mx, my);	
            return;
        }
    }


	private void checkhandledragwindow()
    {
    }


    /// <summary>
    /// Measures the text with the Box style but draws it with the Label style, at fsize multiplied
    /// by scale. With center set, x is the midpoint, since half the measured width is subtracted.
    /// Afterwards the font sizes are put back to 13 and the color to white, so later GUI calls
    /// start from known settings.
    /// </summary>
    void drawtext(string str, float x, float y, float fsize, bool center,Color clr)
    {
        GUI.skin = voodooskin;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.skin.label.fontSize = (int)(fsize * scale);
        GUI.skin.box.fontSize = (int)(fsize * scale);
        GUI.contentColor = clr;
        content.text = str;
        size = GUI.skin.GetStyle("Box").CalcSize(content);
        if (center)
        {
            GUI.Label(new Rect(x - size.x/2, y, size.x, size.y ), content.text);
        }
        else
        {
            GUI.Label(new Rect(x, y, size.x, size.y), content.text);
        }
        GUI.skin.label.fontSize = 13;
        GUI.skin.box.fontSize = 13;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.contentColor = Color.white;
    }
    /// <summary>
    /// Measures one unwrapped line with the Label style and leaves the result in the shared size
    /// field; nothing is drawn.
    /// </summary>
    void gettextsize(string str, float fsize)
    {
        GUI.skin = voodooskin;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.skin.label.fontSize = (int)(fsize * scale);
        GUI.skin.box.fontSize = (int)(fsize * scale);
        content.text = str;
        size = GUI.skin.GetStyle("Label").CalcSize(content);
        GUI.skin.label.fontSize = 13;
        GUI.skin.box.fontSize = 13;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
    }
    /// <summary>
    /// Uses the same measurement as gettextsize but returns the measured width, size.x, and also
    /// leaves the full result in size.
    /// </summary>
    float gettextheight(string str, float fsize)
    {
        GUI.skin = voodooskin;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.skin.label.fontSize = (int)(fsize * scale);
        GUI.skin.box.fontSize = (int)(fsize * scale);
        content.text = str;
        size = GUI.skin.GetStyle("Label").CalcSize(content);
        GUI.skin.label.fontSize = 13;
        GUI.skin.box.fontSize = 13;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        return size.x;
     }

    /// <summary>
    /// Right-justified: x is the right edge, so the label starts at x minus the measured width. The
    /// font is fixed at 13 times scale, and the current skin is used without setting voodooskin.
    /// </summary>
    void drawtextrightj(string str, float x, float y, float exsize, Color clr)
    {
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.skin.label.fontSize = (int)(13 * scale);
        GUI.skin.box.fontSize = (int)(13 * scale);
        GUI.contentColor = clr;
        content.text = str;
        size = GUI.skin.GetStyle("Label").CalcSize(content);
        GUI.Label(new Rect(x - size.x, y, size.x, size.y), content.text);
        GUI.skin.label.fontSize = 13;
        GUI.skin.box.fontSize = 13;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.contentColor = Color.white;
    }

    /// <summary>
    /// Wraps text to the fixed width xsize; the height comes from CalcHeight for that width and is
    /// left in size.y, so a caller can stack blocks by adding size.y.
    /// </summary>
    void drawtextblock(string str, float x, float y, float fontsize,  float xsize, bool center, Color clr)
    {
        GUI.skin = voodooskin;
        GUI.skin.label.wordWrap = true;
        GUI.skin.box.wordWrap = true;
        GUI.skin.label.fontSize = (int)(fontsize * scale);
        GUI.skin.box.fontSize = (int)(fontsize * scale);
        GUI.contentColor = clr;
        content.text = str;
        size.x = xsize;
        size.y = GUI.skin.GetStyle("Label").CalcHeight(content, size.x);
        if (center)
        {
            GUI.Label(new Rect(x - size.x / 2, y, size.x, size.y), content.text);
        }
        else
        {
            GUI.Label(new Rect(x, y, size.x, size.y), content.text);
        }
        GUI.skin.label.fontSize = 13;
        GUI.skin.box.fontSize = 13;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
        GUI.contentColor = Color.white;

    }

    /// <summary>
    /// Sizes a wrapped block without drawing it: size.x becomes xsize and size.y the wrapped
    /// height.
    /// </summary>
    void gettextblocksize(string str,float fontsize, float xsize)
    {
        GUI.skin = voodooskin;
        GUI.skin.label.wordWrap = true;
        GUI.skin.box.wordWrap = true;
        GUI.skin.label.fontSize = (int)(fontsize * scale);
        GUI.skin.box.fontSize = (int)(fontsize * scale);
        content.text = str;
        size.x = xsize;
        size.y = GUI.skin.GetStyle("Label").CalcHeight(content, size.x);
        GUI.skin.label.fontSize = 13;
        GUI.skin.box.fontSize = 13;
        GUI.skin.label.wordWrap = false;
        GUI.skin.box.wordWrap = false;
    }
    private void handlejoystick()
    {
    }

    private void checkcodeentrylinks(int mx, int my)
    {
    }

    /// <summary>
    /// Maps currentdatabase 0 to 5 to a resource name. Any other value leaves the name empty, so
    /// the load finds no asset, the exception is caught and printed, and bufflength keeps its
    /// earlier value.
    /// </summary>
    void loadquestiondatabase()
    {
        String dbname = String.Empty;
        if (currentdatabase == 0)
        {
            dbname = "dbGeneral";
        }
        if (currentdatabase == 1)
        {
            dbname = "dbRetroTV";
        }
        if (currentdatabase == 2)
        {
            dbname = "dbMusic";
        }
        if (currentdatabase == 3)
        {
            dbname = "dbGeneral2";
        }
        if (currentdatabase == 4)
        {
            dbname = "dbMovies";
        }
        if (currentdatabase == 5)
        {
            dbname = "dbMovieFranchises";
        }

        try
        {
            TextAsset bindata = Resources.Load("dbs/" + dbname) as TextAsset;
            Stream stream = new MemoryStream(bindata.bytes);
            BinaryReader reader = new BinaryReader(stream);
            // Reads at most 400000 bytes into questiondata; bufflength holds the number of bytes
            // actually read, and that number bounds every later scan.
            bufflength = reader.Read(questiondata, 0, 400000);
        }
        catch (Exception e) { print("error:" + e); }
    }

    /// <summary>
    /// Must run after loadquestiondatabase and before processquestions. Each &lt;Category&gt; tag
    /// starts a new question slot and resets the wrong-answer index, so the skill, question,
    /// correct-answer and wrong-answer tags that follow fill that slot. questioncount starts at -1,
    /// so afterwards it holds the index of the last question, not the count.
    /// </summary>
    void unpackquestiondata()
    {
        categorycount = 0;
        questioncount = -1;
        int answercount = 0;
        // Fewer than 10 bytes is treated as no data: the counts are left at zero and -1.
        if (bufflength < 10)
        {
            print("no data");
            return;
        }
        buffpos = 0;
        try
        {
            // Stops when the read position passes bufflength; getnexttagitemdata advances buffpos
            // on every call, so the loop ends. Unknown tags are read and skipped.
            while (true)
            {
                if (buffpos >= bufflength)
                {
                    break;
                }
                getnexttagitemdata();
                if (curtag.Equals("<Title>"))
                {
                    categorytitle = curtagvalue	;
                }
                if (curtag.Equals("<Categories>"))
                {
                    categories[categorycount] = curtagvalue;
                    categorycount++;
                }
                if (curtag.Equals("<Category>"))
                {
                    answercount = 0;
                    questioncount++;
                    category[questioncount] = parseint(curtagvalue);
                }
                if (curtag.Equals("<Skill>"))
                {
                    level[questioncount] = parseint(curtagvalue);
                }
                if (curtag.Equals("<Question>"))
                {
                    question[questioncount] = curtagvalue;
                }
                if (curtag.Equals("<Correct>"))
                {
                    correctanswer[questioncount] = curtagvalue;
                }
                if (curtag.Equals("<Wrong>"))
                {
                    wronganswers[questioncount, answercount] = curtagvalue;
                    answercount++;
                }
            }
        }
        catch (Exception e) { print("error:" + e); }
        
    }
	void processquestions()
    {
        // Turns the last-index value left by unpackquestiondata into a count, so this must run
        // exactly once after each unpack.
        questioncount++;
        for (int i = 0; i < 16; i++)
        {
            for (int i2 = 0; i2 < 8; i2++)
            {
                questioncounts[i,i2]  = 0;
            }
        }

        // Groups question indices by category and skill level. For example, if questions 0 and 3
        // are both category 2, level 1, then questionids[2,1,0] = 0, questionids[2,1,1] = 3 and
        // questioncounts[2,1] = 2.
        for (int i = 0; i <questioncount;i++)
        {
            questionids[category[i],level[i],questioncounts[category[i],level[i]]] = i;
            questioncounts[category[i],level[i]]++;
        }
    }
    /// <summary>
    /// Reads one tag and its value from questiondata, starting at buffpos and leaving buffpos after
    /// the closing tag. Results go to curtag, for example "&lt;Question&gt;", to curtagend, which
    /// becomes "&lt;/Question&gt;", and to curtagvalue.
    /// </summary>
    void getnexttagitemdata()
    {
        int i;
        int next;
        string checkend = String.Empty;


        curtag = String.Empty;
        curtagend = "</";
        curtagvalue = String.Empty;

        // Skips bytes up to the opening delimiter, then collects bytes through the closing
        // delimiter into curtag.
        while (true)
        {
            if (buffpos >= bufflength)
            {
                break;
            }
            next = questiondata[buffpos];
            buffpos++;
            if (next != 60)
            {
                continue;
            }
            curtag = curtag + (char)next;
            break;
        }
        while (true)
        {
            if (buffpos >= bufflength)
            {
                break;
            }
            next = questiondata[buffpos];
            buffpos++;
            curtag = curtag + (char)next;
            if (next == 62)
            {
                break;
            }
        }
        // The closing tag is "</" plus every character of curtag after its first.
        for (i = 1; i < curtag.Length; i++)
        {
            next = curtag[i];
            curtagend = curtagend + (char)next;
        }
        // Collects value bytes up to the next opening delimiter, then reads that bracketed run
        // into checkend. A run that matches curtagend ends the value; any other run is kept in the
        // value, so "a<b>c</Question>" gives the value "a<b>c".
        while (true)
        {
            checkend = string.Empty;
            if (buffpos >= bufflength)
            {
                break;
            }
            while (true)
            {
                if (buffpos >= bufflength)
                {
                    break;
                }
                next = questiondata[buffpos];
                buffpos++;
                if (next == 60)
                {
                    checkend = checkend + (char)next;
                    break;
                }
                curtagvalue = curtagvalue + (char)next;
            }
            while (true)
            {
                if (buffpos >= bufflength)
                {
                    break;
                }
                next = questiondata[buffpos];
                buffpos++;
                checkend = checkend + (char)next;
                if (next == 62)
                {
                    break;
                }
            }
            if (checkend.Equals(curtagend))
            {
                break;
            }
            curtagvalue = curtagvalue + checkend;
        }
    }

    void managenetwork()
    {
    }

    /// <summary>
    /// Only one request runs at a time: while unityurl is in use the link is stored as nextlink,
    /// replacing any earlier waiting link. A null link or one shorter than 10 characters is
    /// ignored. Otherwise data is saved first, then the request starts and networkconnectstart
    /// records its start time.
    /// </summary>
    void loadURL(int crit, string link)
    {
        if (unityurl != null)
        {
            nextlinkcritical = crit;
            nextlink = link;
            return;
        }
        if (link == null)
        {
            return;
        }
        if (link.Length < 10)
        {
            return;
        }
        savedata();
        currentcritical = crit;
        currenturl = link;
        unityurl = new WWW(link);
        networkconnectstart = CurrentTimeMillis();
    }
}
