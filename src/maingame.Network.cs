/*
 * Builds each request the game sends to its server as a JSON object and routes it through one
 * websocket connection. It also lays out the incoming challenge dialog and moves doll pins that
 * sit on transparent pixels. Most builders put an action parsed from a link string plus the login
 * fields and SRC and SUB into the object, then call sendwebsocketmessage, which sets gamestate to
 * gamestatenetworking and stores the text. managenetworkWS runs each frame. It opens the socket,
 * sends once OnWebSocketOpen marks it connected, and passes replies that the callbacks stored in
 * websocketmsgs through wwwbuff to unpackwwwdata. Errors, closes and timeouts all end in
 * websockettimedout.
 */
using UnityEngine;
using System;
using BestHTTP.WebSocket;
using UnityEngine.Purchasing;
public partial class maingame : MonoBehaviour , IStoreListener {
    private void initinfochallenge2() {
        // Both the current and the restore state become gamestateaccept, so closing the dialog
        // cannot fall back to the screen that was showing before the challenge arrived.
        gamestaterestore = gamestateaccept;
        gamestate = gamestateaccept;
        playsound (soundidusetarot);
        infostatus = 1;
        infotype = infotypechallengeinfo;
        // The message text is built from ac2 and ac3 as they stand; both must already hold the
        // challenge fields before this runs.
        infotimer = infotimerset;
        TextMesh ttext = gobjInfoTitleText.GetComponent<TextMesh> ();
        ttext.fontSize = (int)OBJfont1alertsize;
        ttext.characterSize = (int)OBJfont1basesize;
        ttext.alignment = TextAlignment.Center;
        ttext.text = "Challenge!";
        ttext = gobjInfoMessageText.GetComponent<TextMesh> ();
        ttext.fontSize = (int)OBJfont1questionsize;
        ttext.characterSize = (int)OBJfont1basesize;
        ttext.alignment = TextAlignment.Center;
        string combined = ac2 + " has challenged\nyou to a game of\n" + ac3 + "\n\nDo you accept the challenge?";
        ttext.text = combined;
        infoxloc = wxsize / 2f;
        // The dialog starts two frame heights above the top edge, out of view, and its target is
        // the screen centre. y grows downward here. With a frame height of 200 and wysize 800,
        // infoyloc is -400, infoylocfinal is 400 and infoydist is 800.
        infoyloc = 0 - textureframes [frametypeinfo].height * 2;
        infoxlocfinal = wxsize / 2f;
        infoylocfinal = wysize / 2f;
        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;
        int i;
        int j;
        float tposx;
        float tposy;
        tposx = infoxloc;
        // The title goes to the frame's top edge and is then moved down by its own rendered
        // height. The bounds read here are those of the text just set, so the text must be
        // assigned first.
        tposy = infoyloc - textureframes [frametypeinfo].height / 2;
        tposy += gobjInfoTitleText.GetComponent<Renderer> ().bounds.size.y / 1f;
        // convertscreentodisplayxy leaves its result in convx and convy, which the next line
        // reads. Each call must come directly before the position it feeds.
        convertscreentodisplayxy (tposx, tposy, 1);
        // The texts sit 0.1 off infolayer, the buttons 1 off and the button labels 1.1 off. Each
        // label therefore lies 0.1 past its own button, in the same direction as the title and
        // message lie from the frame.
        gobjInfoTitleText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3 (infotitlescale, infotitlescale, 0);
        gobjInfoTitleText.GetComponent<Renderer> ().material.color = new Color (1, 1, 1, 1);
        tposx = infoxloc;
        tposy = infoyloc;
        convertscreentodisplayxy (tposx, tposy, 1);
        gobjInfoMessageText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3 (infomessagescale, infomessagescale, 0);
        gobjInfoMessageText.GetComponent<Renderer> ().material.color = new Color (1, 1, 1, 1);
        // All 12 slots are switched off first so that buttons left active by an earlier dialog do
        // not stay live. Only slots 0 and 1 are turned back on below.
        for (j = 0; j < 12; j++) {
            infobuttonactive [j] = 0;
        }
        //0 Decline
        i = 0;
        infobuttonactive [i] = 1;
        infobuttonaction [i] = infoactiondecline2;
        // Button offsets are relative to the dialog centre. With a frame width of 320, Decline
        // sits at -160 + 20*3 = -100 and Accept at -160 + 20*13 = 100, which is symmetric. Both
        // buttons sit on the frame's bottom edge, half a frame height down.
        infobuttonxloc [i] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 3;
        infobuttonyloc [i] = textureframes [frametypeinfo].height / 2;
        // Each slot stores half the button texture's width and height, not its full size.
        infobuttonxsize [i] = texturealertbutton.width / 2;
        infobuttonysize [i] = texturealertbutton.height / 2;
        // The button position is its offset plus the dialog's current start location, so it lines
        // up with the frame's off-screen starting point.
        convertscreentodisplayxy (infobuttonxloc [i] + infoxloc, infobuttonyloc [i] + infoyloc, 1);
        gobjInfoButton [i].transform.position = new Vector3 (convx, convy, infolayer - 1f);
        ttext = gobjInfoButtonText [i].GetComponent<TextMesh> ();
        ttext.fontSize = (int)OBJfont1alertsize;
        ttext.characterSize = (int)OBJfont1basesize;
        ttext.alignment = TextAlignment.Center;
        ttext.text = "Decline";
        convertscreentodisplayxy (infobuttonxloc [i] + infoxloc, infobuttonyloc [i] + infoyloc, 1);
        gobjInfoButtonText [i].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
        gobjInfoButtonText [i].transform.localScale = new Vector3 (1, 1, 0);
        gobjInfoButtonText [i].GetComponent<Renderer> ().material.color = infotextcolor;
        //1 Accept
        i = 1;
        infobuttonactive [i] = 1;
        // Accept sets up the same way as Decline, with only the action, the x offset and the label
        // changed.
        infobuttonaction [i] = infoactionaccept2;
        infobuttonxloc [i] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 13;
        infobuttonyloc [i] = textureframes [frametypeinfo].height / 2;
        infobuttonxsize [i] = texturealertbutton.width / 2;
        infobuttonysize [i] = texturealertbutton.height / 2;
        convertscreentodisplayxy (infobuttonxloc [i] + infoxloc, infobuttonyloc [i] + infoyloc, 1);
        gobjInfoButton [i].transform.position = new Vector3 (convx, convy, infolayer - 1f);
        ttext = gobjInfoButtonText [i].GetComponent<TextMesh> ();
        ttext.fontSize = (int)OBJfont1alertsize;
        ttext.characterSize = (int)OBJfont1basesize;
        ttext.alignment = TextAlignment.Center;
        ttext.text = "Accept";
        convertscreentodisplayxy (infobuttonxloc [i] + infoxloc, infobuttonyloc [i] + infoyloc, 1);
        gobjInfoButtonText [i].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
        gobjInfoButtonText [i].transform.localScale = new Vector3 (1, 1, 0);
        gobjInfoButtonText [i].GetComponent<Renderer> ().material.color = infotextcolor;
    }
    /// <summary>
    /// Keeps every drawn pin on an opaque pixel of its doll: texturedolls[0] for the player's pins
    /// and texturedolls[1] for the opponent's. Stored y counts from the top of the image, but
    /// GetPixel counts rows from the bottom. Each read therefore flips y as height - y, while the
    /// stored value stays unflipped. GetPixel needs the doll textures to be readable.
    /// </summary>
    private void checkpins() {
        int j = 0;
        int ax;
        int ay;
        Color tcol;
        int ax2;
        int ay2;
        for (; j < drawyoupins; j++) {
            ax = youlocsvals [j, 0];
            ay = youlocsvals [j, 1];
            ay = texturedolls [0].height - ay;
            tcol = texturedolls [0].GetPixel (ax, ay);
            // A pin whose pixel is fully transparent is redrawn at random points until one lands
            // on a pixel with any alpha above zero. Pins already on opaque pixels are left alone.
            if (tcol.a == 0) {
                while (true) {
                    // New points come from the central 80% of the texture. For a width of 200,
                    // Range(0, 160) cast to int, plus 20, gives an x of about 20 to 180.
                    ax2 = (int)UnityEngine.Random.Range (0, texturedolls [0].width * 0.8f);
                    ay2 = (int)UnityEngine.Random.Range (0, texturedolls [0].height * 0.8f);
                    ax2 += (int)(texturedolls [0].width * 0.1f);
                    ay2 += (int)(texturedolls [0].height * 0.1f);
                    ax = ax2;
                    ay = ay2;
                    ay = texturedolls [0].height - ay;
                    tcol = texturedolls [0].GetPixel (ax, ay);
                    if (tcol.a != 0) {
                        // The unflipped coordinates are stored, so they keep the same top-down
                        // convention as the values read above.
                        youlocsvals [j, 0] = ax2;
                        youlocsvals [j, 1] = ay2;
                        break;
                    }
                }
            }
        }
        j = 0;
        // The opponent's pins go through the same check against the second doll texture, and
        // drawopppins bounds the loop.
        for (; j < drawopppins; j++) {
            ax = opplocsvals [j, 0];
            ay = opplocsvals [j, 1];
            ay = texturedolls [1].height - ay;
            tcol = texturedolls [1].GetPixel (ax, ay);
            if (tcol.a == 0) {
                while (true) {
                    ax2 = (int)UnityEngine.Random.Range (0, texturedolls [1].width * 0.8f);
                    ay2 = (int)UnityEngine.Random.Range (0, texturedolls [1].height * 0.8f);
                    ax2 += (int)(texturedolls [1].width * 0.1f);
                    ay2 += (int)(texturedolls [1].height * 0.1f);
                    ax = ax2;
                    ay = ay2;
                    ay = texturedolls [1].height - ay;
                    tcol = texturedolls [1].GetPixel (ax, ay);
                    if (tcol.a != 0) {
                        opplocsvals [j, 0] = ax2;
                        opplocsvals [j, 1] = ay2;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Shared end for both a lost connection and a timeout. The socket is closed and dropped, so
    /// the next managenetworkWS pass builds a new one. websocketmsgqueue is kept so that
    /// initnetworkretry can send the same request again.
    /// </summary>
    private void websockettimedout(string msg) {
        lastResponse = "websocket error:" + msg;
        websocketsending = false;
        websocketstatus = websocketstatusnone;
        if (webSocket != null) {
            webSocket.Close ();
        }
        webSocket = null;
        // msg is shown to the player inside the error text, for example "timeout" or the error
        // message that a socket callback stored.
        initnetworkerror ("The connection to the Game Server was lost.\n(" + msg + ")");
    }
    /// <summary>
    /// Drops both the request waiting for a reply and the staged next one, so initnetworkretry
    /// finds nothing to resend.
    /// </summary>
    private void clearnetworktimedout() {
        websocketsending = false;
        websocketmsgqueue = null;
        websocketmsgqueueNEXT = null;
    }
    private void initnetworkretry() {
        // The timeout clock restarts here. sendwebsocketmessage also resets it when it resends.
        websocketconnectstart = CurrentTimeMillis();
        // With no stored request, or one shorter than 5 characters, nothing is worth resending.
        // Both queues are cleared and the game goes back to the splash screen.
        if (websocketmsgqueue == null) {
            websocketsending = false;
            websocketmsgqueue = null;
            websocketmsgqueueNEXT = null;
            inittransitionnetworkerrortosplash ();
        } else if (websocketmsgqueue.Length < 5) {
            websocketsending = false;
            websocketmsgqueue = null;
            websocketmsgqueueNEXT = null;
            inittransitionnetworkerrortosplash ();
        } else {
            // websockettimedout has already cleared websocketsending, so this resend becomes the
            // current request instead of landing in websocketmsgqueueNEXT.
            sendwebsocketmessage (websocketmsgqueue);
        }
    }
    /// <summary>
    /// Queues a request for managenetworkWS to send; the game waits in gamestatenetworking, which
    /// takes no taps, until the reply sets the next state. While one request waits for its reply,
    /// a new one is staged in websocketmsgqueueNEXT and goes out when the reply has come.
    /// </summary>
    private void sendwebsocketmessage(string msg) {
        // gamestate is overwritten before anything else. Any builder that needs the previous state
        // must copy it into gamestaterestore before calling here.
        gamestate = gamestatenetworking;
        if (websocketsending) {
            // Only one request can be staged. A third call made before the reply overwrites the
            // staged text.
            websocketmsgqueueNEXT = msg;
            return;
        }
        websocketmsgqueue = msg;
        websocketsending = true;
        // sendingMessage tells managenetworkWS that this text has not gone out yet. It is cleared
        // at the moment of the actual Send, so each request is sent once.
        sendingMessage = true;
        // The timeout counts from queueing, so the time spent opening the socket counts against
        // networktimeout too.
        websocketconnectstart = CurrentTimeMillis ();
    }
    /// <summary>
    /// Runs every frame: opens the socket to gameurlWS when a request waits, sends it once the
    /// socket is open, hands each reply to unpackwwwdata through wwwbuff, and ends a request that
    /// fails or takes longer than networktimeout in websockettimedout.
    /// </summary>
    private void managenetworkWS() {
        // The socket callbacks only store text and set flags. Every reply is handled here, inside
        // the frame update.
        if (receivedMessage) {
            receivedMessage = false;
            // OnWebSocketMessage fills slots in order from the front. The loop therefore stops at
            // the first empty slot and clears each slot it takes.
            for (int i = 0; i < websocketmsgs.Length && websocketmsgs [i] != null; i++) {
                lastResponseWS = websocketmsgs [i];
                websocketmsgs [i] = null;
                // Replies longer than wwwbuff are cut to its length. A 5000-character reply into a
                // 4096-character buffer yields wwwbufflength 4096.
                wwwbufflength = Math.Min (lastResponseWS.Length, wwwbuff.Length);
                lastResponseWS.CopyTo (0, wwwbuff, 0, wwwbufflength);
                // The in-flight flags are cleared before unpackwwwdata runs. A request made from
                // inside the handler then goes out directly rather than into
                // websocketmsgqueueNEXT.
                websocketsending = false;
                websocketmsgqueue = null;
                unpackwwwdata ();
            }
            // The staged request is sent only when handling the replies did not start a new
            // request of its own.
            if (websocketmsgqueueNEXT != null && !websocketsending) {
                string next = websocketmsgqueueNEXT;
                websocketmsgqueueNEXT = null;
                sendwebsocketmessage (next);
            }
        }
        // lastResponseWS holds the error or close text that the callback stored. An outstanding
        // request is ended with that text. With none outstanding, the socket is just forgotten so
        // the next request opens a fresh one.
        if (websocketstatus == websocketstatuserror) {
            if (websocketsending) {
                websockettimedout (lastResponseWS);
                return;
            }
            webSocket = null;
            websocketstatus = websocketstatusnone;
        }
        if (!websocketsending) {
            return;
        }
        // The socket is created only when a request is waiting. Events are attached before Open so
        // that no callback is missed.
        if (webSocket == null) {
            webSocket = new WebSocket (new Uri (gameurlWS));
            webSocket.OnOpen += OnWebSocketOpen;
            webSocket.OnMessage += OnWebSocketMessage;
            webSocket.OnError += OnWebSocketError;
            webSocket.OnClosed += OnWebSocketClosed;
            websocketstatus = websocketstatusconnecting;
            webSocket.Open ();
        }
        // Sending waits until OnWebSocketOpen has marked this socket connected. Until then the
        // request stays queued while the timeout runs.
        if (sendingMessage && websocketstatus == websocketstatusconnected) {
            sendingMessage = false;
            webSocket.Send (websocketmsgqueue);
        }
        // CurrentTimeMillis is in milliseconds, so networktimeout is too. If it were 10000, a
        // request with no reply 10 seconds after queueing would be ended here.
        if (CurrentTimeMillis () - websocketconnectstart > networktimeout) {
            websockettimedout ("timeout");
        }
    }
    private void OnWebSocketOpen(WebSocket ws) {
        // Events from a socket that has since been replaced or dropped are ignored.
        if (ws == webSocket) {
            websocketstatus = websocketstatusconnected;
        }
    }
    private void OnWebSocketMessage(WebSocket ws, string message) {
        // There is no socket check here. Each message goes into the first empty slot, and one
        // arriving while every slot is full is not stored.
        for (int i = 0; i < websocketmsgs.Length; i++) {
            if (websocketmsgs [i] == null) {
                websocketmsgs [i] = message;
                receivedMessage = true;
                return;
            }
        }
    }
    private void OnWebSocketError(WebSocket ws, Exception ex) {
        if (ws == webSocket) {
            websocketstatus = websocketstatuserror;
            // A null exception still leaves a text, so websockettimedout always has something to
            // show.
            lastResponseWS = ex == null ? "error" : ex.Message;
        }
    }
    private void OnWebSocketClosed(WebSocket ws, ushort code, string message) {
        if (ws == webSocket) {
            // A close counts as an error, so a socket closing while a request waits ends that
            // request. The close code is kept for the error text.
            websocketstatus = websocketstatuserror;
            lastResponseWS = "closed " + code;
        }
    }
    private void handlenewloginRM() {
        // The action is a literal number here rather than one parsed from a link string. The
        // request carries device credentials instead of the LT, LID and LP login fields.
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", 2001);
        jsonobj.put ("DID", gamedata.DeviceID);
        jsonobj.put ("DP", gamedata.DevicePassword);
        jsonobj.put ("email", "None");
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("PID", PushID);
        jsonobj.put ("VER", versionstr); 
        // Local data is saved before the request is queued.
        savedata ();
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void loadcompletegameslist() {
        loadgameslist (completegamelink);
    }
    private void loadactivegameslist() {
        loadgameslist (activegamelink);
    }
    private void loadgameslist(string link) {
        JSONObject jsonobj = new JSONObject ();
        // The action number comes from the link string, so completegamelink and activegamelink
        // select which list the server returns.
        jsonobj.put ("action", parseint (link));
        jsonobj.put ("UID", UID);
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // gamestaterestore must be recorded before sendwebsocketmessage replaces gamestate with
        // gamestatenetworking.
        gamestaterestore = gamestate;
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// Clears the board, cards, icon, opponent name and timer, then asks the server to save the
    /// game. The screen is emptied before the request leaves.
    /// </summary>
    private void inittransitionsavegame() {
        playsound (8);
        createeffect (-1, "magic_puff_blue", shelfxloc + textureshelves.width / 2, shelfyloc + textureshelves.height / 2, 210);
        initremoveframes ();
        clearquestionobjects ();
        clearboardobjects ();
        removetarotcards ();
        clearicon ();
        turnoffopponentname ();
        removetimer ();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (savegamelink));
        jsonobj.put ("UID", UID);
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void inittransitionstartgame(int cat, int pins) {
        initremoveframes ();
        initbggame ();
        string startlink;
        // gamestarttype chooses the link, and so the action. Any value other than random, again or
        // FB uses friendstartlink.
        if (gamestarttype == gamestarttyperandom) {
            startlink = randomstartlink;
        } else if (gamestarttype == gamestarttypeagain) {
            startlink = againstartlink;
        } else if (gamestarttype == gamestarttypeFB) {
            startlink = FBstartlink;
        } else {
            startlink = friendstartlink;
        }
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (startlink));
        // CAT and PINS are the arguments passed in, sent unchanged.
        jsonobj.put ("CAT", cat);
        jsonobj.put ("PINS", pins);
        jsonobj.put ("UID", UID);
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // A random start sends no opponent. A replay sends the stored againID, converted to a
        // string, with its name and doll. FB and friend starts both send the entry at
        // opponentindex in genID and genName.
        if (gamestarttype == gamestarttyperandom) {
        } else if (gamestarttype == gamestarttypeagain) {
            jsonobj.put ("opp", string.Empty + againID);
            jsonobj.put ("oppname", againName);
            jsonobj.put ("oppdoll", againDoll);
        } else if (gamestarttype == gamestarttypeFB) {
            jsonobj.put ("opp", genID [opponentindex]);
            jsonobj.put ("oppname", genName [opponentindex]);
        } else {
            jsonobj.put ("opp", genID [opponentindex]);
            jsonobj.put ("oppname", genName [opponentindex]);
        }
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// The menu objects are cleared and the game background set up before the request goes out. The
    /// reply therefore lands on a blank game screen.
    /// </summary>
    public void loadgamesready() {
        cleanmainmenuobjects();
        clearlogo();
        clearplaymenu();
        initbggame();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (gamesreadylink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // gid is the gamesready value as it stands.
        jsonobj.put ("gid", gamesready);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportskip() {
        JSONObject jsonobj = new JSONObject ();
        // Skip and swap send the same fields and differ only in the action link. spot is the
        // current question index and cu the coins used.
        jsonobj.put ("action", parseint (skipgamelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("spot", questionindex);
        jsonobj.put ("cu", coinsused);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportswap() {
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (swapgamelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("spot", questionindex);
        jsonobj.put ("cu", coinsused);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportcorrect() {
        // packpinlocs runs before youlocs, youids, opplocs and oppids are read below, so the
        // request carries the pins as they are now.
        packpinlocs();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (progressgamelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("spot", questionindex);
        jsonobj.put ("cu", coinsused);
        jsonobj.put ("YST", YouSpiritTarot);
        jsonobj.put ("YL", youlocs);
        jsonobj.put ("YI", youids);
        jsonobj.put ("OL", opplocs);
        jsonobj.put ("OI", oppids);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportmistake() {
        // The same payload as reportcorrect, with the mistake link as the action.
        packpinlocs();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (mistakegamelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("spot", questionindex);
        jsonobj.put ("cu", coinsused);
        jsonobj.put ("YST", YouSpiritTarot);
        jsonobj.put ("YL", youlocs);
        jsonobj.put ("YI", youids);
        jsonobj.put ("OL", opplocs);
        jsonobj.put ("OI", oppids);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportloseturn() {
        // The same payload again, with the lose-turn link.
        packpinlocs();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (loseturngamelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("spot", questionindex);
        jsonobj.put ("cu", coinsused);
        jsonobj.put ("YST", YouSpiritTarot);
        jsonobj.put ("YL", youlocs);
        jsonobj.put ("YI", youids);
        jsonobj.put ("OL", opplocs);
        jsonobj.put ("OI", oppids);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportrename() {
        // The state is saved for the reply before sending. nn is the user name currently held in
        // gamedata.
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (renamelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("nn", gamedata.UserName);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportsetdoll() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (setdolllink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // The doll sent is CurrentDoll at the moment of the call.
        jsonobj.put ("doll", CurrentDoll);
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void handlenewloginFB() {
        // The account id is set and createFBpassword is called before both fields are read into
        // the request. The same values are then saved by savedata.
        gamedata.AccountID = FBID;
        createFBpassword ();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", 2002);
        jsonobj.put ("FBID", gamedata.AccountID);
        jsonobj.put ("FP", gamedata.AccountPassword);
        jsonobj.put ("DID", gamedata.DeviceID);
        jsonobj.put ("DP", gamedata.DevicePassword);
        jsonobj.put ("email", FBEMAIL);
        jsonobj.put ("UN", FBFNAME);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);        
        // Like the device login, this request uses a literal action and sends no LT, LID or LP
        // fields.
        jsonobj.put ("VER", versionstr);
        savedata ();
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void handleloginFBadd() {
        // LoginType is switched before LT is put in the request, so the server receives
        // LoginTypeRM together with the existing LoginID and LoginPassword.
        gamedata.LoginType = LoginTypeRM;
        gamedata.AccountID = FBID;
        createFBpassword ();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (FBaddlink));
        jsonobj.put ("FBID", gamedata.AccountID);
        jsonobj.put ("FP", gamedata.AccountPassword);
        jsonobj.put ("email", FBEMAIL);
        jsonobj.put ("UN", FBFNAME);
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);        
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);        
        savedata ();
        sendwebsocketmessage (jsonobj.toString ());     
    }
    /// <summary>
    /// Logs in with the stored login fields and a literal action. It sends no UID, unlike the
    /// requests made after login.
    /// </summary>
    private void handleautologin() {
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", 2000);
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);        
        jsonobj.put ("PID", PushID);
        jsonobj.put ("VER", versionstr);
        savedata ();
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void reportstats() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (statslink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportfeedback() {
        gamestaterestore = gamestate;
        string strtosend;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (feedbacklink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        // The text typed into the name input is passed through parsestring before it goes out as
        // msg.
        strtosend = parsestring (strinputname);
        jsonobj.put ("msg", strtosend);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportquit() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (logoutlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void reportFBinvite() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (reportachievelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        // The achievement sent is achvinvite. The action comes from reportachievelink rather than
        // from an invite link.
        jsonobj.put ("achv", achvinvite);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void reportFBshare() {
        reportlink (FBsharelink);
    }
    /// <summary>
    /// A report that carries only the common fields; the reply comes back to gamestaterestore.
    /// </summary>
    private void reportlink(string link) {
        // Used by reportFBshare and reportvideowatched. Only the action differs between them.
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (link));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// The code is the four entry fields run together.
    /// </summary>
    public void reportsubmitcode() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (submitcodelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // The four fields are joined first, and parsestring then runs on the whole code.
        jsonobj.put ("code", parsestring (strinputcode1 + strinputcode2 + strinputcode3 + strinputcode4));
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportvideowatched() {
        reportlink (videowatchedlink);
    }
    /// <summary>
    /// A paid coin or token pack is reported with its amount; the server adds it to the wallet.
    /// </summary>
    public void purchasecoins(int amount) {
        reportpurchase (purchasecreditslink, amount);
    }
    public void purchasetokens(int amount) {
        reportpurchase (purchasetokenslink, amount);
    }
    private void reportpurchase(string link, int amount) {
        // Coins and tokens share this request and differ only in their link. amount is sent
        // unchanged.
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (link));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("amount", amount);
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// Sends the push registration id once, from the main menu, when the server has handed out
    /// its link.
    /// </summary>
    private void registerpush() {
        // Push ids and links shorter than 2 characters count as not set. Requiring
        // websocketsending to be false keeps this request from displacing a staged one in
        // websocketmsgqueueNEXT.
        if (SentRegister || gamestate != gamestatemainmenu || websocketsending || PushID.Length < 2 || registerpushlink.Length < 2) {
            return;
        }
        // The flag is set before sending, so later frames return at once, whatever the reply turns
        // out to be.
        SentRegister = true;
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (registerpushlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("PID", PushID);
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// Asks the server for fresh main menu data every pinginterval seconds while the main menu is
    /// open. Its MAINMENU reply finds pingingserver set, so initmainmenu keeps the background.
    /// </summary>
    private void checkpingserver() {
        // While a request is in flight, pingingserver is left as it is. A ping that is waiting for
        // its reply therefore keeps the flag set until it returns.
        if (websocketsending) {
            return;
        }
        pingingserver = false;
        // pinginterval is in seconds and the clock in milliseconds. With pinginterval 30, a ping
        // goes out once 30000 ms have passed since pingtimer.
        if (pingserverlink.Length < 2 || CurrentTimeMillis () - pingtimer < pinginterval * 1000) {
            return;
        }
        // The timer restarts at send time, so the next ping is a full interval after this one.
        pingtimer = CurrentTimeMillis ();
        pingingserver = true;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (pingserverlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// Pushes the next ping a full interval away from now.
    /// </summary>
    private void resetpingtimer() {
        pingtimer = CurrentTimeMillis ();
    }
    /// <summary>
    /// Leaves the game: the data is saved, the socket closed and the application quits.
    /// </summary>
    private void processlogout() {
        savedata ();
        // The socket is dropped before Application.Quit, so the request machinery holds nothing
        // open when the application quits.
        if (webSocket != null) {
            webSocket.Close ();
            webSocket = null;
        }
        Application.Quit ();
    }
    public void reportlogout() {
        // The next five methods share speciallink and differ only in one extra field: none here,
        // BADPUR, NOADS, UNLT, AC or NC. When speciallink is shorter than 2 characters, nothing is
        // sent and gamestate stays unchanged.
        if (speciallink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (speciallink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportbadpurchase(string pid) {
        if (speciallink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (speciallink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // pid is the purchase identifier passed in, sent as it stands.
        jsonobj.put ("BADPUR", pid);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportnoads() {
        if (speciallink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (speciallink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("NOADS", 1);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportunlimitedtokens() {
        if (speciallink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (speciallink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("UNLT", 1);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportacceptchallengeson() {
        if (speciallink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (speciallink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("AC", 1);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportacceptchallengesoff() {
        if (speciallink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (speciallink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("NC", 1);
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// selectedgame picks both the action link and the gid from the game list, so both arrays must
    /// hold an entry at that index.
    /// </summary>
    public void loadgame() {
        cleanmainmenuobjects();
        clearlogo();
        clearplaymenu();
        initbggame();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (gamelistLink [selectedgame]));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("gid", gamelistGID [selectedgame]);
        sendwebsocketmessage (jsonobj.toString ());
    }
    
    private void inittransitionplaygame(int lind) {
        // A game whose ready flag is 0 is ignored before anything on screen is cleared.
        if (gamelistReady [lind] == 0) {
            return;
        }        
        initremoveframes ();
        removeplaques ();
        initbggame ();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (gamelistLink [lind]));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("gid", gamelistGID [lind]);
        sendwebsocketmessage (jsonobj.toString ());
    }
    
    /// <summary>
    /// The gid of list entry infoindex is declined through declinelink.
    /// </summary>
    private void reportdecline(int infoindex) {
        initremoveframes ();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (declinelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("gid", gamelistGID [infoindex]);
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void reportdecline2() {
        initremoveframes ();
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (declinelink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // For the challenge dialog the gid comes from ac1, parsed as a long, rather than from the
        // game list.
        jsonobj.put ("gid", parselong (ac1));
        sendwebsocketmessage (jsonobj.toString ());
    }
    private void inittransitionplaygame2() {//playchallenge accepted
        initbggame ();
        JSONObject jsonobj = new JSONObject ();
        // The action and gid both come from the challenge fields: ac4 gives the action and ac5 the
        // gid.
        jsonobj.put ("action", parseint (ac4));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("gid", parselong (ac5));
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportfindfriend() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (findfriendlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);

        // The search text is taken from the name input field and passed through parsestring.
        string strtosend = parsestring (strinputname);
        jsonobj.put ("find", strtosend);
        sendwebsocketmessage (jsonobj.toString ());//send to server...
    }

    private void initaddfriendinfo(int lind) {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (addfriendlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // Each game list entry holds two player ids. When the first is this player's dbID, the
        // friend is the second, and otherwise the first. The name sent is gamelistOppName either
        // way.
        if (gamelistID [lind, 0] == dbID) {
            jsonobj.put ("fID", gamelistID [lind, 1]);
            jsonobj.put ("fName", gamelistOppName [lind]);
        } else {
            jsonobj.put ("fID", gamelistID [lind, 0]);
            jsonobj.put ("fName", gamelistOppName [lind]);
        }
        // No doll is known from the game list, so 0 is sent.
        jsonobj.put ("fDoll", 0);
        sendwebsocketmessage (jsonobj.toString ());//send to server... 
    }
    private void initaddfriendinfoCG(int lind) {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (addfriendlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        // As in initaddfriendinfo, but the name is taken from the same side as the chosen id.
        if (complistID [lind, 0] == dbID) {
            jsonobj.put ("fID", complistID [lind, 1]);
            jsonobj.put ("fName", complistName [lind, 1]);
        } else {
            jsonobj.put ("fID", complistID [lind, 0]);
            jsonobj.put ("fName", complistName [lind, 0]);
        }
        jsonobj.put ("fDoll", 0);
        sendwebsocketmessage (jsonobj.toString ());//send to server... 
    }

    private void initaddfindfriend(int lind) {
        // Adding oneself is skipped before any state is changed.
        if (listID [lind] == dbID) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (addfriendlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("fID", listID [lind]);
        jsonobj.put ("fName", listName [lind]);
        // Unlike the other add-friend requests, this one sends the entry's own doll.
        jsonobj.put ("fDoll", listDoll [lind]);
        sendwebsocketmessage (jsonobj.toString ());//send to server...
    }
    private void initremovefriend(int lind) {
        initremoveframes ();
        // opponentindex is overwritten with lind, and the id is then read from genID at that
        // index.
        opponentindex = lind;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (removefriendlink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("fID", genID [opponentindex]);
        sendwebsocketmessage (jsonobj.toString ());
    }
    public void reportpurchasedoll() {
        // A missing purchase link means no request is made and gamestate is left unchanged.
        if (purchasedolllink.Length < 2) {
            return;
        }
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (purchasedolllink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("PID", PushID);
        jsonobj.put ("Doll", PurchaseDoll);
        sendwebsocketmessage (jsonobj.toString ());
    }
    /// <summary>
    /// The same request as reportpurchasedoll plus TOKEN 1. It sends without first checking the
    /// link length.
    /// </summary>
    public void reportpurchasedolltoken() {
        gamestaterestore = gamestate;
        JSONObject jsonobj = new JSONObject ();
        jsonobj.put ("action", parseint (purchasedolllink));
        jsonobj.put ("LT", gamedata.LoginType);
        jsonobj.put ("LID", gamedata.LoginID);
        jsonobj.put ("LP", gamedata.LoginPassword);
        jsonobj.put ("UID", UID);
        jsonobj.put ("SRC", UnitySource);
        jsonobj.put ("SUB", subscribedint);
        jsonobj.put ("PID", PushID);
        jsonobj.put ("Doll", PurchaseDoll);
        jsonobj.put ("TOKEN", 1);
        sendwebsocketmessage (jsonobj.toString ());
    }
}
