/*
 * Part of the maingame MonoBehaviour. It builds the friend-search results screen out of swinging
 * frame slots, switches the banner and interstitial ads through the AdMob Android plugin, and
 * plays rewarded videos through Unity Ads. It also holds per-frame HUD helpers for the buff icons,
 * the pooled sound effects and the coin-slide animation. These methods share the class's parallel
 * frame arrays, which are filled slot by slot from getframeindex, the ad flags ADSon, noads and
 * subscribed, and the millisecond timers intadstimer and videoadstimer. initADSprimeANDROID has to
 * run before the plugin's callbacks can reach the handlers here.
 */
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;


using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public partial class maingame : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Clears the current frames, then lays out a title frame, up to listshowmax name frames
    /// starting at listPos, a Done frame, and More and Back frames when they apply. It finishes by
    /// adding clutter and starting the swing. Each slot is taken from getframeindex, and all of its
    /// array entries are filled before its sprite and text are set.
    /// </summary>
    private void initfindmenu() {
        initremoveframes();
        gamestate = gamestatelist;
        int b = getframeindex();
        framestatus[b] = 1;
        framedroptime[b] = framedroptimeset;
        frametimer[b] = framedroptimeset;
        framexloc[b] = wxsize / 2;
        frameyloc[b] = 175;
        // Random.Range with ints excludes the maximum, so the title's y falls between 175 and 206.
        frameyloc[b] += UnityEngine.Random.Range(0, 32);
        framezloc[b] = framelayer - 10;
        framexlocfinal[b] = framexloc[b];
        // The swing values are derived here. The final y sits frameswinglength above the start,
        // the anchor y works out to minus frameswinglength, the x distance is 0 and the y distance
        // equals the start y. For example, with y 190 and a swing of 100: final 90, anchor -100,
        // ydist 190. The same pattern repeats for every frame below.
        frameylocfinal[b] = frameyloc[b] - frameswinglength;
        frameanchorxloc[b] = framexloc[b];
        frameanchoryloc[b] = frameylocfinal[b] - frameyloc[b];
        framexdist[b] = framexlocfinal[b] - frameanchorxloc[b];
        frameydist[b] = frameylocfinal[b] - frameanchoryloc[b];
        framexscale[b] = 1;
        frameyscale[b] = 1;
        framealpha[b] = 1;
        frameaction[b] = frameactiontitle;
        // convertscreentodisplayxy returns its result through the convx and convy fields, so they
        // must be read before the next conversion overwrites them.
        convertscreentodisplayxy(framexloc[b], frameyloc[b], 1.0f);
        gobjFrames[b].transform.position = new Vector3(convx, convy, framelayer);
        // The text object is placed 0.1 lower in z than its frame, which keeps the label at a
        // separate depth from the sprite.
        gobjFramesText[b].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
        pv.x = pv.y = 0.5f;
        loc.x = loc.y = 0;
        loc.width = textureframes[frametypetitle].width;
        loc.height = textureframes[frametypetitle].height;
        // The rect covers the whole texture, the pivot is centred and the sprite uses 1 pixel per
        // unit, so one texture pixel maps to one world unit.
        gobjFrames[b].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1);
        gobjFrames[b].transform.localScale = new Vector3(1, 1, 0);
        TextMesh ts = gobjFramesText[b].GetComponent<TextMesh>();
        ts.fontSize = (int)OBJbasefontsize;
        ts.characterSize = (int)OBJfontsize;
        ts.alignment = TextAlignment.Center;
        ts.text = "Matching Names";
        gobjFrames[b].SetActive(true);
        gobjFramesText[b].SetActive(true);
        int i;
        // k is the listName index shown by the next frame, starting at the first entry of the
        // current page.
        int k = listPos;
        // Names are laid out three to a row: l is the column and m is the row. For i = 4, l = 1
        // and m = 1, so x is 850 plus 0 to 49 and y is 600 plus 0 to 74.
        for (i = 0; i < listshowmax; i++) {
            // If listPos is already at or past listCount, no name frames are created, but the
            // title, Done and Back frames still appear.
            if (k >= listCount) {
                break;
            }
            int l = i % 3;
            int m = i / 3;
            b = getframeindex();
            framestatus[b] = 1;
            framedroptime[b] = framedroptimeset;
            frametimer[b] = framedroptimeset;
            // Records which listName entry this frame shows, so the frame can be tied back to that
            // name.
            frameindex[b] = k;
            framexloc[b] = 400 + l * 450;
            framexloc[b] += UnityEngine.Random.Range(0, 50);
            frameyloc[b] = 350 + m * 250;
            frameyloc[b] += UnityEngine.Random.Range(0, 75);
            // Each later name gets a z two steps higher, so overlapping frames keep a fixed
            // stacking order.
            framezloc[b] = framelayer + i * 2;
            framexlocfinal[b] = framexloc[b];
            frameylocfinal[b] = frameyloc[b] - frameswinglength;
            frameanchorxloc[b] = framexloc[b];
            frameanchoryloc[b] = frameylocfinal[b] - frameyloc[b];
            framexdist[b] = framexlocfinal[b] - frameanchorxloc[b];
            frameydist[b] = frameylocfinal[b] - frameanchoryloc[b];
            framexscale[b] = 1;
            frameyscale[b] = 1;
            framealpha[b] = 1;
            frameaction[b] = frameactionaddfindfriend;
            convertscreentodisplayxy(framexloc[b], frameyloc[b], 1.0f);
            gobjFrames[b].transform.position = new Vector3(convx, convy, framelayer);
            gobjFramesText[b].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
            pv.x = pv.y = 0.5f;
            loc.x = loc.y = 0;
            loc.width = textureframes[frametypegameready].width;
            loc.height = textureframes[frametypegameready].height;
            gobjFrames[b].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypegameready], loc, pv, 1);
            gobjFrames[b].transform.localScale = new Vector3(1, 1, 0);
            ts = gobjFramesText[b].GetComponent<TextMesh>();
            ts.fontSize = (int)OBJbasefontsize;
            ts.characterSize = (int)OBJfontsize;
            ts.alignment = TextAlignment.Center;
            string t = string.Empty;
            t = listName[k];
            // The label is the name followed by a second line reading Add Friend.
            t += "\nAdd Friend";
            ts.text = t;
            gobjFrames[b].SetActive(true);
            gobjFramesText[b].SetActive(true);

            k++;
            // k is checked against both the array length and listCount, so the loop stops at
            // whichever limit is smaller and never indexes past listName.
            if (k >= listName.Length) {
                break;
            }
            if (k >= listCount) {
                break;
            }
        }
        //Done
        b = getframeindex();
        framestatus[b] = 1;
        framedroptime[b] = framedroptimeset;
        frametimer[b] = framedroptimeset;
        // Done reuses frameswinglength as its x, so it sits that many pixels in from the left at a
        // fixed y of 950.
        framexloc[b] = frameswinglength;
        frameyloc[b] = 950;
        framezloc[b] = framelayer + 20;
        framexlocfinal[b] = framexloc[b];
        frameylocfinal[b] = frameyloc[b] - frameswinglength;
        frameanchorxloc[b] = framexloc[b];
        frameanchoryloc[b] = frameylocfinal[b] - frameyloc[b];
        framexdist[b] = framexlocfinal[b] - frameanchorxloc[b];
        frameydist[b] = frameylocfinal[b] - frameanchoryloc[b];
        framexscale[b] = 1;
        frameyscale[b] = 1;
        framealpha[b] = 1;
        frameaction[b] = frameactionfindtoplay;
        convertscreentodisplayxy(framexloc[b], frameyloc[b], 1.0f);
        gobjFrames[b].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[b].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
        pv.x = pv.y = 0.5f;
        loc.x = loc.y = 0;
        loc.width = textureframes[frametypedone].width;
        loc.height = textureframes[frametypedone].height;
        gobjFrames[b].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv, 1);
        gobjFrames[b].transform.localScale = new Vector3(1, 1, 0);
        ts = gobjFramesText[b].GetComponent<TextMesh>();
        ts.fontSize = (int)OBJbasefontsize;
        ts.characterSize = (int)OBJfontsize;
        ts.alignment = TextAlignment.Center;
        ts.text = "Done";
        gobjFrames[b].SetActive(true);
        gobjFramesText[b].SetActive(true);
        b++;
        //More
        if (listPos + listshowmax < listCount) {
            b = getframeindex();
            framestatus[b] = 1;
            framedroptime[b] = framedroptimeset;
            frametimer[b] = framedroptimeset;
            // Placed one texture width in from the right edge, so the whole button stays on
            // screen.
            framexloc[b] = rightedge - textureframes[frametypemore].width;
            frameyloc[b] = 900;
            frameyloc[b] += UnityEngine.Random.Range(0, 50);
            framezloc[b] = framelayer + 20;
            framexlocfinal[b] = framexloc[b];
            frameylocfinal[b] = frameyloc[b] - frameswinglength;
            frameanchorxloc[b] = framexloc[b];
            frameanchoryloc[b] = frameylocfinal[b] - frameyloc[b];
            framexdist[b] = framexlocfinal[b] - frameanchorxloc[b];
            frameydist[b] = frameylocfinal[b] - frameanchoryloc[b];
            framexscale[b] = 1;
            frameyscale[b] = 1;
            framealpha[b] = 1;
            frameaction[b] = frameactionfindfriendmore;
            convertscreentodisplayxy(framexloc[b], frameyloc[b], 1.0f);
            gobjFrames[b].transform.position = new Vector3(convx, convy, framelayer);
            gobjFramesText[b].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
            pv.x = pv.y = 0.5f;
            loc.x = loc.y = 0;
            loc.width = textureframes[frametypemore].width;
            loc.height = textureframes[frametypemore].height;
            gobjFrames[b].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypemore], loc, pv, 1);
            gobjFrames[b].transform.localScale = new Vector3(1, 1, 0);
            ts = gobjFramesText[b].GetComponent<TextMesh>();
            ts.fontSize = (int)OBJbasefontsize;
            ts.characterSize = (int)OBJfontsize;
            ts.alignment = TextAlignment.Center;
            ts.text = "More";
            gobjFrames[b].SetActive(true);
            gobjFramesText[b].SetActive(true);
            b++;
        }
        //Back
        if (listPos != 0) {
            b = getframeindex();
            framestatus[b] = 1;
            framedroptime[b] = framedroptimeset;
            frametimer[b] = framedroptimeset;
            // Placed one texture width in from the left edge, mirroring the More frame.
            framexloc[b] = leftedge + textureframes[frametypeback].width;
            frameyloc[b] = 900;
            frameyloc[b] += UnityEngine.Random.Range(0, 50);
            framezloc[b] = framelayer;
            framexlocfinal[b] = framexloc[b];
            frameylocfinal[b] = frameyloc[b] - frameswinglength;
            frameanchorxloc[b] = framexloc[b];
            frameanchoryloc[b] = frameylocfinal[b] - frameyloc[b];
            framexdist[b] = framexlocfinal[b] - frameanchorxloc[b];
            frameydist[b] = frameylocfinal[b] - frameanchoryloc[b];
            framexscale[b] = 1;
            frameyscale[b] = 1;
            framealpha[b] = 1;
            frameaction[b] = frameactionfindfriendback;
            convertscreentodisplayxy(framexloc[b], frameyloc[b], 1.0f);
            gobjFrames[b].transform.position = new Vector3(convx, convy, framelayer);
            gobjFramesText[b].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
            pv.x = pv.y = 0.5f;
            loc.x = loc.y = 0;
            loc.width = textureframes[frametypeback].width;
            loc.height = textureframes[frametypeback].height;
            gobjFrames[b].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeback], loc, pv, 1);
            gobjFrames[b].transform.localScale = new Vector3(1, 1, 0);
            ts = gobjFramesText[b].GetComponent<TextMesh>();
            ts.fontSize = (int)OBJbasefontsize;
            ts.characterSize = (int)OBJfontsize;
            ts.alignment = TextAlignment.Center;
            ts.text = "Back";
            gobjFrames[b].SetActive(true);
            gobjFramesText[b].SetActive(true);
            b++;
        }
        // Runs only after every frame slot has been filled, so the swing starts with all positions
        // already set.
        addclutter();
        initframeswing();
    }

    /// <summary>
    /// Clears ADSon and refreshes the player stats display. It only hides the banner and does not
    /// destroy it, so turnADSon can show it again without creating a new one.
    /// </summary>
    private void turnADSoff() {
        ADSon = false;
        turnonplayerstats();
        removeadsprimeANDROID();
    }

    private void turnADSon() {
        // When ads are disabled by noads, the method returns before touching ADSon or the banner,
        // so the current state stays as it is.
        if (noads != 0) {
            return;
        }
        ADSon = true;
        turnonplayerstats();
        // A subscriber still gets ADSon set to true, but the banner stays hidden.
        if (subscribed) {
            removeadsprimeANDROID();
        } else {
            showadsprimeANDROID();
        }
    }

    private void initinterstitialAD() {
        getinterstitialAD();
    }
    /// <summary>
    /// Sets showINTad only when the interstitial timer is zero. Otherwise it may raise showPROMO
    /// instead, but only when promotimer is zero, and it resets that timer first.
    /// </summary>
    private void prepareshowinterstitialAD() {
        showINTad = true;
        if (intadstimer != 0) {
            showINTad = false;
            if (promotimer == 0) {
                resetpromotimer();
                showPROMO = true;
            }
        }
    }
    /// <summary>
    /// Clears the pending flag first. A running interstitial timer returns without resetting it.
    /// The noads and subscribed cases both reset the timer and show nothing. An interstitial is
    /// displayed only if the plugin reports one ready, and the timer is reset whether or not one is
    /// shown.
    /// </summary>
    private void showinterstitialAD() {
        showINTad = false;
        if (intadstimer != 0) {
            return;
        }
        if (noads != 0) {
            resetintadtimer();
            return;
        }
        resetintadtimer();
        if (subscribed) {
            return;
        }
        if (AdMobAndroid.isInterstitalReady()) {
            AdMobAndroid.displayInterstital();
        }
    }
    private void getinterstitialAD() {
        // INTadready stays false until interstitialReceivedAdEvent reports that the requested ad
        // has loaded.
        INTadready = false;
        AdMobAndroid.requestInterstital(ANDROIDINTunitId);
    }

    private void initADSprimeANDROID() {
        // These are C# events. Calling this method a second time would subscribe each handler
        // again, and each callback would then run twice.
        AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
        AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
        AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
        AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
        AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
        AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
        AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
    }
    private void showadsprimeANDROID() {
        //I need the banner to be ready, but not kill UI space
        if (!bannercreated) {
            // bannercreated makes sure the 320x50 top-left banner is created only once. Later
            // calls only unhide it.
            bannercreated = true;
            AdMobAndroid.createBanner(ANDROIDADunitId, AdMobAndroidAd.phone_320x50, AdMobAdPlacement.TopLeft);
        }
        AdMobAndroid.hideBanner(false);
    }
    private void removeadsprimeANDROID() {
        AdMobAndroid.hideBanner(true);
    }
    /// <summary>
    /// Runs when a banner loads. With noads or a subscription it routes through turnADSoff, which
    /// hides the banner and clears ADSon. Otherwise it unhides the banner.
    /// </summary>
    private void receivedAdEvent() {

        if (noads != 0) {
            turnADSoff();
            return;
        }
        if (subscribed) {
            turnADSoff();
            return;
        }
        AdMobAndroid.hideBanner(false);
    }
    private void failedToReceiveAdEvent(string error) {
    }
    private void interstitialReceivedAdEvent() {
        INTadready = true;
    }
    private void interstitialDismissingScreenEvent() {
        // After an interstitial closes, websocketconnectstart is restamped with the current time
        // and the next interstitial is requested, so one can be loaded before it is needed.
        websocketconnectstart = CurrentTimeMillis();
        getinterstitialAD();
    }
    private void interstitialFailedToReceiveAdEvent(string error) {
    }
    private void interstitialLeavingApplicationEvent() {
    }
    private void interstitialPresentingScreenEvent() {
    }

    private void startvideoAD() {
        // The state is switched to the video-ad state before the video is requested.
        gamestate = gamestatevideoad;
        InitVideoAd();
    }

    private void resetvideoadtimer() {
        // The next video becomes available 300000 ms after now, which is five minutes.
        videoadstimer = CurrentTimeMillis() + 300000L;
    }

    void showVIDEOad() {
        // The banner is hidden before the video plays. If the "rewardedVideo" placement is not
        // ready, nothing is shown and no callback runs, so nothing in this code leaves the video
        // state.
        turnADSoff();
        Resources.UnloadUnusedAssets();
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = VIDEOADScallback };
            Advertisement.Show("rewardedVideo", options);
        }

    }

    /// <summary>
    /// The result is compared through its enum name. Only "Finished" resets the video timer,
    /// reports the view, removes the plaque and returns to the main menu. Skipped or failed results
    /// leave gamestate unchanged.
    /// </summary>
    void VIDEOADScallback( ShowResult result ) {
        Resources.UnloadUnusedAssets();
        string x = result.ToString();
        if (x.Equals("Finished")) {
            resetvideoadtimer();
            reportvideowatched();
            removevideoplaque();
            gamestate = gamestatemainmenu;
        }
        // Once back at the main menu, non-subscribers get the banner again through turnADSon,
        // which still checks noads.
        if (gamestate == gamestatemainmenu) {
            if (!subscribed) {
                turnADSon();

            }
        }
    }
    private void InitVideoAd() {

        showVIDEOad();
    }

    /// <summary>
    /// All six buff objects are hidden on every call, and then only the rows with a nonzero value
    /// are shown again while a game is in play. Row 0 is time and row 1 is answers. Column 1 holds
    /// the good or bad icon and column 2 holds the digit.
    /// </summary>
    void handlebuffs() {
        gobjBuffs[0, 0].SetActive(false);
        gobjBuffs[0, 1].SetActive(false);
        gobjBuffs[0, 2].SetActive(false);
        gobjBuffs[1, 0].SetActive(false);
        gobjBuffs[1, 1].SetActive(false);
        gobjBuffs[1, 2].SetActive(false);

        if (!playinggame) {
            return;
        }

        // The net time buff is the bonus minus the penalty. For example, extra 3 and less 5 give
        // -2, which selects time_bad and the red digit 2.
        youtime = youextratime - youlesstime;
        if (youtime != 0) {
            //Add or minus Time

            if (youtime > 0) {
                if (buffsicon[0] != 0) {
                    // The old texture reference is dropped before UnloadUnusedAssets so the unused
                    // texture can be released before the next one loads.
                    texturebuffs[0, 1] = null;
                    Resources.UnloadUnusedAssets();
                    texturebuffs[0, 1] = Resources.Load<Texture2D>("time_good");
                    pv.x = pv.y = 0.5f;
                    loc.x = loc.y = 0;
                    loc.width = texturebuffs[0, 1].width;
                    loc.height = texturebuffs[0, 1].height;
                    gobjBuffs[0, 1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[0, 1], loc, pv, 1);
                }
            } else {
                if (buffsicon[0] != 1) {
                    texturebuffs[0, 1] = null;
                    Resources.UnloadUnusedAssets();
                    texturebuffs[0, 1] = Resources.Load<Texture2D>("time_bad");
                    pv.x = pv.y = 0.5f;
                    loc.x = loc.y = 0;
                    loc.width = texturebuffs[0, 1].width;
                    loc.height = texturebuffs[0, 1].height;
                    gobjBuffs[0, 1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[0, 1], loc, pv, 1);
                }
            }

            //What the digit is it?
            if (buffsdigit[0] != youtime) {
                texturebuffs[0, 2] = null;
                Resources.UnloadUnusedAssets();
                // The value is clamped to -9 through 9 so it can index the ten digit names. A
                // negative value uses the red names indexed by its magnitude.
                if (youtime < -9) {
                    youtime = -9;
                }
                if (youtime > 9) {
                    youtime = 9;
                }
                if (youtime < 0) {
                    texturebuffs[0, 2] = Resources.Load<Texture2D>(texturedigitrednames[0 - youtime]);
                } else {
                    texturebuffs[0, 2] = Resources.Load<Texture2D>(texturedigitgreennames[youtime]);
                }
                buffsdigit[0] = youtime;
                pv.x = pv.y = 0.5f;
                loc.x = loc.y = 0;
                loc.width = texturebuffs[0, 2].width;
                loc.height = texturebuffs[0, 2].height;
                gobjBuffs[0, 2].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[0, 2], loc, pv, 1);
            }
            gobjBuffs[0, 0].SetActive(true);
            gobjBuffs[0, 1].SetActive(true);
            gobjBuffs[0, 2].SetActive(true);
        }

        // Here a positive value means fewer answers, which counts as good. For example, less 2 and
        // more 0 give 2, which selects questions_good and the green digit 2.
        youanswers = youlessanswers - youmoreanswers;
        if (youanswers != 0) {
            //If answers are good or bad
            if (youanswers > 0) {
                if (buffsicon[1] != 0) {
                    texturebuffs[1, 1] = null;
                    Resources.UnloadUnusedAssets();
                    texturebuffs[1, 1] = Resources.Load<Texture2D>("questions_good");
                    pv.x = pv.y = 0.5f;
                    loc.x = loc.y = 0;
                    loc.width = texturebuffs[1, 1].width;
                    loc.height = texturebuffs[1, 1].height;
                    gobjBuffs[1, 1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[1, 1], loc, pv, 1);
                }
            }
            // Zero cannot reach this point because the enclosing check excludes it, so exactly one
            // of the two icon branches runs.
            if (youanswers < 0) {
                if (buffsicon[1] != 1) {
                    texturebuffs[1, 1] = null;
                    Resources.UnloadUnusedAssets();
                    texturebuffs[1, 1] = Resources.Load<Texture2D>("questions_bad");
                    pv.x = pv.y = 0.5f;
                    loc.x = loc.y = 0;
                    loc.width = texturebuffs[1, 1].width;
                    loc.height = texturebuffs[1, 1].height;
                    gobjBuffs[1, 1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[1, 1], loc, pv, 1);
                }
            }
            //Number
            if (buffsdigit[1] != youanswers) {
                texturebuffs[1, 2] = null;
                Resources.UnloadUnusedAssets();
                if (youanswers < -9) {
                    youanswers = -9;
                }
                if (youanswers > 9) {
                    youanswers = 9;
                }
                if (youanswers < 0) {
                    texturebuffs[1, 2] = Resources.Load<Texture2D>(texturedigitrednames[0 - youanswers]);
                } else {
                    texturebuffs[1, 2] = Resources.Load<Texture2D>(texturedigitgreennames[youanswers]);
                }
                buffsdigit[1] = youanswers;
                pv.x = pv.y = 0.5f;
                loc.x = loc.y = 0;
                loc.width = texturebuffs[1, 2].width;
                loc.height = texturebuffs[1, 2].height;
                gobjBuffs[1, 2].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[1, 2], loc, pv, 1);
            }
            gobjBuffs[1, 0].SetActive(true);
            gobjBuffs[1, 1].SetActive(true);
            gobjBuffs[1, 2].SetActive(true);
        }
    }

    /// <summary>
    /// Uses a pool of eight AudioSource objects. The first existing idle source is reused. If there
    /// is none, a new object is created in the first empty slot. If all eight exist and are
    /// playing, the sound is dropped.
    /// </summary>
    private void playsound(int sndid) {

        if (!gamedata.soundflag) {
            return;
        }

        int n = 0;
        for (n = 0; n < 8; n++) {
            if (Sound[n] != null) {
                if (!Sound[n].GetComponent<AudioSource>().isPlaying) {
                    break;
                }
            }
        }
        // n equals 8 only when the first scan found no idle source, and that is the only case
        // where a new object is created.
        if (n == 8) {
            for (n = 0; n < 8; n++) {
                if (Sound[n] == null) {
                    Sound[n] = new GameObject();
                    Sound[n].name = "Sound Effect Object";
                    Sound[n].AddComponent<AudioSource>();
                    break;
                }
            }
        }
        if (n != 8) {
            // The clip is loaded from Resources on every play, using the "sound/" folder and the
            // name from soundfiles.
            Sound[n].GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("sound/" + soundfiles[sndid]);
            Sound[n].GetComponent<AudioSource>().volume = 1.0f;
            Sound[n].GetComponent<AudioSource>().loop = false;
            Sound[n].GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Requests add up, so several calls before the animation drains merge into one count. The
    /// start position is whatever the latest call set.
    /// </summary>
    private void initcoinslide(int qty, float x, float y) {
        coinslidecount += qty;
        coinslidex = x;
        coinslidey = y;
    }

    /// <summary>
    /// Every coinslidetimeset seconds, one coin flies toward the stats plaque using the largest
    /// denomination that fits the remaining count. For example, 131 drains as 100, 25, 5 and 1 over
    /// four ticks, each with a burst effect and a sound.
    /// </summary>
    private void handlecoinslide() {
        if (coinslidecount <= 0) {
            coinslidecount = 0;
            return;
        }

        // The countdown runs only while coins remain, so a leftover negative timer lets the first
        // coin go out on the very next frame.
        coinslidetime -= Time.deltaTime;
        if (coinslidetime < 0) {
            coinslidetime = coinslidetimeset;
            if (coinslidecount >= 100) {
                // Every coin targets the same point, 20 to the right of and 50 above the stats
                // plaque position.
                initdigit(digittypecoin100, coinslidex, coinslidey, plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] - 50);
                coinslidecount -= 100;
                createeffect(-1, "coin_explode", coinslidex, coinslidey, digitlayer);
                playsound(soundidcoins);
                return;
            }
            if (coinslidecount >= 25) {
                initdigit(digittypecoin25, coinslidex, coinslidey, plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] - 50);
                coinslidecount -= 25;
                createeffect(-1, "coin_explode", coinslidex, coinslidey, digitlayer);
                playsound(soundidcoins);
                return;
            }
            if (coinslidecount >= 5) {
                initdigit(digittypecoin5, coinslidex, coinslidey, plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] - 50);
                coinslidecount -= 5;
                createeffect(-1, "coin_explode", coinslidex, coinslidey, digitlayer);
                playsound(soundidcoins);
                return;
            }
            initdigit(digittypecoin1, coinslidex, coinslidey, plaquexloc[plaquestats] + 20, plaqueyloc[plaquestats] - 50);
            coinslidecount--;
            createeffect(-1, "coin_explode", coinslidex, coinslidey, digitlayer);
            playsound(soundidcoins);
        }
    }

    private void inithintshare()
    {
        // Posts a feed entry made of FBFNAME, a space and achvFBstring.
        addFBFeed(FBFNAME + " " + achvFBstring);
    }

    void inittransitionstats() {
        // Tears down the main menu, the logo and the plaques, then sets the stats state before the
        // background and the stats screen are built.
        cleanmainmenuobjects();
        clearlogo();
        removeplaques();
        gamestate = gamestatestats;
        initbgplaymenu();

        initstats();
    }
    void inittransitioncomplist() {
        // Unlike the main-menu path, this clears frames instead of menu objects and leaves
        // gamestate as it is.
        initremoveframes();
        initbgplaymenu();

        initstats();
    }
    void inittransitiongamelisttoplay() {
        // Clears frames and rebuilds the background before the play menu is laid out on top of it.
        initremoveframes();
        initbgplaymenu();

        initplaymenu();
    }
}
