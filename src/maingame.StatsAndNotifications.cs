#if (!UNITY_5_3_OR_NEWER || UNITY_5_5_OR_NEWER)
#define NEW_SCENE_MANAGER_AVAILABLE
#endif
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;


public partial class maingame : MonoBehaviour, IStoreListener {


    private void initstats() {

        initremoveframes();

        int index;

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2;
        frameyloc[index] = 175;
        frameyloc[index] += UnityEngine.Random.Range(0, 32);
        framezloc[index] = framelayer-10;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        TextMesh tm;

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Trivia Voodoo Stats";

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2 - 500;
        frameyloc[index] = 325;
        framezloc[index] = framelayer+2;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Games played: " + (wins+losses);

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2 - 500;
        frameyloc[index] = 475;
        framezloc[index] = framelayer+2;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Wins: " + wins;

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2 - 500;
        frameyloc[index] = 625;
        framezloc[index] = framelayer+6;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Losses: " + losses;

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2 - 500;
        frameyloc[index] = 775;
        framezloc[index] = framelayer+6;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Pins Stuck In: " + pins;

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2;
        frameyloc[index] = 325;
        framezloc[index] = framelayer+6;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Questions: " + (correct + wrong);

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize/2;
        frameyloc[index] = 475;
        framezloc[index] = framelayer+6;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Correct: " + correct;

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize / 2;
        frameyloc[index] = 625;
        framezloc[index] = framelayer+6;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactiontitle;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f, 0.5f);
        loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Wrong: " + wrong;

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framexloc[index] = wxsize/2+500;
        frameyloc[index] = 500;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framezloc[index] = framelayer+4;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactioncompletegames;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypeplay].width, textureframes[frametypeplay].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeplay], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        addframerotation(index);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Completed Games";

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);

        index =  getframeindex();
        framestatus[index] = 1;
        framedroptime[index] = framedroptimeset;
        frametimer[index] = framedroptimeset;
        framexloc[index] = wxsize / 2;
        frameyloc[index] = 950;
        framezloc[index] = framelayer+20;
        framexlocfinal[index] = framexloc[index];
        frameylocfinal[index] = frameyloc[index]-frameswinglength;
        frameanchorxloc[index] = framexloc[index];
        frameanchoryloc[index] = frameylocfinal[index]-frameyloc[index];
        framexdist[index] = framexlocfinal[index]-frameanchorxloc[index];
        frameydist[index] = frameylocfinal[index]-frameanchoryloc[index];
        framexscale[index] = 1.0f;
        frameyscale[index] = 1.0f;
        framealpha[index] = 1.0f;

        frameaction[index] = frameactionstatsdone;

        convertscreentodisplayxy(framexloc[index], frameyloc[index], 1.0f);
        gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer-0.1f);

        pv = new Vector2(0.5f,0.5f);
        loc = new Rect(0, 0, textureframes[frametypedone].width, textureframes[frametypedone].height);
        gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv, 1.0f);
        gobjFrames[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);

        tm = gobjFramesText[index].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJbasefontsize;
        tm.characterSize = (int)OBJfontsize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Done";

        gobjFrames[index].SetActive(true);
        gobjFramesText[index].SetActive(true);


        addclutter();

        initframeswing();
    }

    private void initpush() {
        notificationsManager = UTNotifications.Manager.Instance;

        notificationsManager.OnSendRegistrationId += SendRegistrationId;
        notificationsManager.OnNotificationClicked += OnNotificationClicked;
        notificationsManager.OnNotificationsReceived += OnNotificationsReceived;

        bool success = notificationsManager.Initialize(true, 0, false);
        lastResponse = "result:" + success;
    }
    protected void SetNotificationsEnabled(bool enabled)
    {
        UTNotifications.Manager.Instance.SetNotificationsEnabled(enabled);
        m_notificationsEnabled = notificationsManager.NotificationsEnabled();
    }


    protected void SendRegistrationId(string providerName, string registrationId)
    {
        lastResponse = "push id:" + registrationId;
        PushID = registrationId;
        SetNotificationsEnabled(true);
        CancelScheduledNotification();
        lastResponse2 = "Reg'd";
    }

    protected void CreateLocalNotification()
    {
        int id = 1;
        Dictionary<string, string> notificationParams = new Dictionary<string, string>();
        notificationParams.Add("user", "data");
        notificationsManager.PostLocalNotification("Local", "Notification [id=" + id + "]", id, notificationParams, "demo_notification_profile");

    }

    protected void OnNotificationClicked(UTNotifications.ReceivedNotification notification)
    {
    }

    protected void OnNotificationsReceived(IList<UTNotifications.ReceivedNotification> receivedNotifications)
    {
        lastResponse = "got something";
        m_receivedNotifications.AddRange(receivedNotifications);
    }

    private void handlenotifcations() {

        string[] push_command = new string[32];
        string[] push_msg =  new string[32];

        if(m_receivedNotifications.Count < 1) {
            return;
        }

        int nc;
        int cc;

        nc = 0;
        UTNotifications.ReceivedNotification notification = m_receivedNotifications[0];
        if (notification.userData != null) {
            foreach (KeyValuePair<string, string> pair in notification.userData)
            {
                push_command[nc] = pair.Key;
                push_msg[nc] = pair.Value;
                lastResponse2 = push_command[nc];
                nc++;
            }
        }

        for(cc = 0; cc < nc; cc++) {
            handlepushcommand(push_command[cc], push_msg[cc]);
        }
        m_receivedNotifications.RemoveAt(0);
    }

    /// <summary>
    /// Acts on one push command, whether it came in a notification or over the websocket.
    /// </summary>
    private void handlepushcommand(string command, string msg) {
        if(command.Equals("popup")) {
            alerttitle = "Push";
            alertmessage = msg;
            alertbutton = "Done";
            alertcoins = 0;
            initalertmessage();
        } else if(command.Equals("pushready")) {
            PushReady = true;
            pinginterval = pingintervalslow;
        } else if(command.Equals("gameready")) {
            gamesready = parselong(msg);
            if(gamestate == gamestatemainmenu) {
                initgameready();
            }
        } else if(command.Equals("challenge")) {
            challengeready = true;
            challengemessage = msg;
        } else if(command.Equals("defeat")) {
            defeatready = true;
            defeatmessage = msg;
        } else if(command.Equals("winner")) {
            winnerready = true;
            winnermessage = msg;
        } else if(command.Equals("gametoken")) {
            pingtimer = 0;
        }
    }

    /// <summary>
    /// Handles the commands that replies queued in the WSready slots, in slot order, and frees
    /// each slot.
    /// </summary>
    private void handleWSpush() {
        for(int c = 0; c < maxwspush; c++) {
            if(WSready[c] == 1) {
                WSready[c] = 0;
                handlepushcommand(WScom[c], WSdata[c]);
            }
        }
    }

    private void CreateScheduledNotification()
    {
        UTNotifications.Manager.Instance.ScheduleNotification(86400, "Come Back!", "Trivia Voodoo is waiting for you!", ScheduledNotificationId2, null, "demo_notification_profile");
        UTNotifications.Manager.Instance.ScheduleNotification(345600, "Trivia Voodoo", "We have a pin with your name on it!", ScheduledNotificationId3, null, "demo_notification_profile");
    }

    private void CancelScheduledNotification()
    {
        UTNotifications.Manager.Instance.CancelNotification(ScheduledNotificationId1);
        UTNotifications.Manager.Instance.CancelNotification(ScheduledNotificationId2);
        UTNotifications.Manager.Instance.CancelNotification(ScheduledNotificationId3);
        UTNotifications.Manager.Instance.CancelNotification(ScheduledNotificationId4);
    }

    private void checkforotherhints() {
        if((gamedata.Hints3 & powertable[hintindextimer]) == 0) {
            inittransitionhint(hintindextimer, gamestatequestion);
        } else if((gamedata.Hints3 & powertable[hintindextarotcards]) == 0) {
            inittransitionhint(hintindextarotcards, gamestatequestion);
        } else if(youlesstime - youextratime > 0 && (gamedata.Hints3 & powertable[hintindextimecurse]) == 0) {
            inittransitionhint(hintindextimecurse, gamestatequestion);
        } else if(youextratime - youlesstime > 0 && (gamedata.Hints3 & powertable[hintindextimeenchant]) == 0) {
            inittransitionhint(hintindextimeenchant, gamestatequestion);
        } else if(youmoreanswers - youlessanswers > 0 && (gamedata.Hints3 & powertable[hintindexanswercurse]) == 0) {
            inittransitionhint(hintindexanswercurse, gamestatequestion);
        } else if(youlessanswers - youmoreanswers > 0 && (gamedata.Hints3 & powertable[hintindexanswerenchant]) == 0) {
            inittransitionhint(hintindexanswerenchant, gamestatequestion);
        } else if(youpins != 0 && (gamedata.Hints3 & powertable[hintindexpincurse]) == 0) {
            inittransitionhint(hintindexpincurse, gamestatequestion);
        }
    }

    private void addframerotation(int frame) {
        float rotation;

        rotation = 2-UnityEngine.Random.Range(0, 4);

        gobjFrames[frame].transform.localRotation = Quaternion.identity;
        gobjFrames[frame].transform.Rotate(0.0f, 0.0f, rotation);

        gobjFramesText[frame].transform.localRotation = Quaternion.identity;
        gobjFramesText[frame].transform.Rotate(0.0f, 0.0f, rotation);
    }

    private void handleiconhint() {

        const float hintscalespeed = 3.0f;

        const float hintscaledowlspeed2 = 2.0f;

        const float hintscalesize2 = 1.2f;
        const float hintscalesize3 = 1.0f;
        const float hintscalesize4 = 0.0f;

        const float hintscalereducespeed = 5.0f;

        const float effectpulserate = 1.0f;

        int a;

        float lz;

        if(hintstatus == 0) {
            return;
        } else if(hintstatus == 1) {
            lz = hintscalespeed;
            lz *= Time.deltaTime;
            hintscale += lz;
            if(hintscale > hintscalesize2) {
                hintscale = hintscalesize2;
                hintstatus = 2;
            }
        }
        if(hintstatus == 2) {
            lz = hintscaledowlspeed2;
            lz *= Time.deltaTime;
            hintscale -= lz;
            if(hintscale < hintscalesize3) {
                hintscale = hintscalesize3;
                hintstatus = 3;
            }
        }
        if(hintstatus == 4) {
            lz = hintscalereducespeed;
            lz *= Time.deltaTime;
            hintscale -= lz;
            if(hintscale < hintscalesize4) {
                hintscale = hintscalesize4;
                hintstatus = 0;
            }
        }

        if(hintstatus == 0) {
            gobjHintPopup2.SetActive(false);
            gobjHintText[0].SetActive(false);
            gobjHintText[1].SetActive(false);
        } else {
            gobjHintPopup2.SetActive(true);

            gobjHintPopup2.transform.localScale = new Vector3 (hintscale, hintscale, 0.0f);

            float x;
            float y;

            x = hintxloc;
            y = hintyloc - ((texturehint[0,0].height/2)-140) * hintscale;

            y += gobjHintText[0].GetComponent<Renderer>().bounds.size.y;

            convertscreentodisplayxy(x, y, 1.0f);
            gobjHintText[0].transform.position = new Vector3(convx, convy, hintlayer-0.1f);
            gobjHintText[0].transform.localScale = new Vector3 (hintscale, hintscale, 0.0f);

            gobjHintText[0].GetComponent<TextMesh>().color = hintpopupcolor;

            gobjHintText[0].SetActive(true);


            x = hintxloc;
            y = hintyloc;

            y += 120.0f * hintscale;

            convertscreentodisplayxy(x, y, 1.0f);
            gobjHintText[1].transform.position = new Vector3(convx, convy, hintlayer-0.1f);
            gobjHintText[1].transform.localScale = new Vector3 (hintscale, hintscale, 0.0f);

            gobjHintText[1].GetComponent<TextMesh>().color = hintpopupcolor;

            gobjHintText[1].SetActive(true);
            if(hintstatus == 3) {
                for(a = 0; a < 12; a++) {
                    if(hintbuttonactive[a] != 0) {
                        gobjHintPopupButton[a].SetActive(true);
                        gobjHintButtonText[a].SetActive(true);
                    } else {
                        gobjHintPopupButton[a].SetActive(false);
                        gobjHintButtonText[a].SetActive(false);
                    }
                }
            } else {
                for(a = 0; a < 12; a++) {
                        gobjHintPopupButton[a].SetActive(false);
                        gobjHintButtonText[a].SetActive(false);
                }
            }
        }

        if(hintstatus == 0) {
            return;
        }

        if(hinttype == hintindextarotcards) {
            lz = effectpulserate;
            lz *= Time.deltaTime;
            hintpulse -= lz;
            if(hintpulse < 0.0f) {
                hintpulse = effectpulserate;
                hintcount++;
                if(hintcount > 4) {
                    hintcount = 0;
                }
                createeffect(-1, "stars_explode", tarotxloc[hintcount], tarotyloc[hintcount], digitlayer);
            }
        } else if(hinttype == hintindextimer) {
            lz = effectpulserate;
            lz *= Time.deltaTime;
            hintpulse -= lz;
            if(hintpulse < 0.0f) {
                hintpulse = effectpulserate;
                createeffect(-1, "stars_explode", hpxloc + 427, hpyloc + 95, digitlayer);
            }
        } else if(hinttype == hintindextimecurse || hinttype == hintindextimeenchant) {
            lz = effectpulserate;
            lz *= Time.deltaTime;
            hintpulse -= lz;
            if(hintpulse < 0.0f) {
                hintpulse = effectpulserate;
                createeffect(-1, "stars_explode", buffsxloc[0], buffsyloc[0], digitlayer);
            }
        } else if(hinttype == hintindexanswercurse || hinttype == hintindexanswerenchant) {
            lz = effectpulserate;
            lz *= Time.deltaTime;
            hintpulse -= lz;
            if(hintpulse < 0.0f) {
                hintpulse = effectpulserate;
                createeffect(-1, "stars_explode", buffsxloc[1], buffsyloc[1], digitlayer);
            }
        }
}
}
