/*
 * Builds and animates overlay UI. Info boxes start off-screen and are given one or two buttons,
 * and IMGUI text fields are drawn over some of them. A banner slides in past the wysize edge and
 * back out, and challenge, defeat and win results each get a one-shot alert. Every info
 * initialiser writes the same shared fields (infostatus, infotype, infotimer, start, final and
 * distance positions, and the infobutton arrays), so opening one box overwrites what the previous
 * one set. The banner is driven by initcatscrollin, then handlecatscroll each frame, then
 * initcatscrollout. Helpers sanitise names, reset ad and promo deadlines, test for a lost game and
 * cycle the network icon.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public partial class maingame : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Opens the unlimited-tokens purchase box in state 1 with a fresh infotimer. It fills the
    /// title and message meshes, places them at the off-screen start point, and fills button slot 0
    /// (Cancel, infoactiondone) and slot 1 (Purchase, infoactionunlimitedtokens).
    /// </summary>
    private void initinfounlimitedtokens()
    {
        infostatus = 1;
        infotype = infotypeunlimitedtokens;
        infotimer = infotimerset;

        TextMesh tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Unlimited Tokens";

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1questionsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        string msg = "You will have Unlimited Game Tokens.\n";
        msg += "You will be able to Start\n";
        msg += "as many games as you want and Accept as\n";
        msg += "many Challenges as you want.\n";
        tm.text = msg;

        infoxloc = wxsize / 2.0f;
        // The box starts two frame heights beyond y = 0, fully outside the window, and targets the
        // window centre; infoxdist and infoydist hold the travel. Example: wysize 1000 and frame
        // height 400 give start -800, final 500 and infoydist 1300.
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2.0f;
        infoylocfinal = wysize / 2.0f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float x, y;
        x = infoxloc;
        // The title's y is the box centre minus half a frame height, plus the title mesh's whole
        // rendered height. The message below is placed exactly on the box centre.
        y = infoyloc - textureframes[frametypeinfo].height/2;
        y += (gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f);		// / 2.0f for midpoint
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);


        x = infoxloc;
        y = infoyloc;
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        int i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondone;
        // Button offsets are relative to the box centre: slot 0 is at -w/2 + w/4 = -w/4 and slot 1
        // at -w/2 + 3w/4 = +w/4. For an 800-wide frame that is 200 left and 200 right of centre,
        // both half a frame height from centre in y. Hit sizes are half the alert button texture.
        infobuttonxloc[i] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4;		// shift off 1/4
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        // Adding infoxloc/infoyloc puts the button at the box's off-screen start point with the
        // box. Its label goes to the same point at infolayer - 1.1 instead of - 1.0, so label and
        // button never share a depth.
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Cancel";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;

        i = 1;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactionunlimitedtokens;
        infobuttonxloc[i] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;		// shift off 1/4
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Purchase";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }


    /// <summary>
    /// Starts the banner slide-in: state 1 and a 0.65 s timer. It begins half a banner height
    /// beyond wysize, fully outside the window, and ends 20 units inside that edge with the whole
    /// banner showing. Example: wysize 1000 and banner height 100 give start 1050, final 930 and
    /// catscrollydist -120. Only the y distance is used by handlecatscroll, so x stays centred.
    /// </summary>
    private void initcatscrollin(string msg)
    {
        catscrollstatus = 1;
        catscrolltimer = 0.65f;
        catscrollxloc = wxsize / 2.0f;
        catscrollyloc = wysize + texturecatscroll.height/2;

        catscrollxlocfinal = wxsize / 2.0f;
        catscrollylocfinal = wysize - texturecatscroll.height / 2 - 20.0f;

        TextMesh tm = gobjCatScrollText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = msg;

        catscrollxdist = catscrollxlocfinal - catscrollxloc;
        catscrollydist = catscrollylocfinal - catscrollyloc;
    }


    /// <summary>
    /// Starts the slide-out from wherever the banner is now, whether state 1 or 2, by recomputing
    /// the distance from the current catscrollyloc to the hidden position. Example: from 930 back
    /// to 1050 gives +120.
    /// </summary>
    private void initcatscrollout()
    {
        catscrollstatus = 3;
        catscrolltimer = 0.65f;
        catscrolltimeset = 0.65f;

        catscrollxlocfinal = wxsize / 2.0f;
        catscrollylocfinal = wysize + texturecatscroll.height / 2;

        catscrollxdist = catscrollxlocfinal - catscrollxloc;
        catscrollydist = catscrollylocfinal - catscrollyloc;
    }


    /// <summary>
    /// Per-frame banner driver. State 0 is idle, 1 slides in and 2 holds: no branch moves it, and
    /// it stays drawn until initcatscrollout sets 3. State 3 slides out and then returns to 0,
    /// where both objects are hidden.
    /// </summary>
    private void handlecatscroll()
    {
        if (catscrollstatus == 0)
            return;

        float dist;
        if (catscrollstatus == 1)
        {
            // Each frame adds catscrollydist × deltaTime / plaquetimeset. Over the 0.65 s timer
            // the banner therefore travels catscrollydist × 0.65 / plaquetimeset, which is the
            // full distance when plaquetimeset is 0.65. The timer alone ends the state; reaching
            // the final point does not.
            dist = catscrollydist / plaquetimeset;
            dist *= Time.deltaTime;
            catscrollyloc += dist;

            catscrolltimer -= Time.deltaTime;
            if (catscrolltimer < 0.0f)
            {
                // Moving to 2 here skips the state-3 block below for this frame, and the banner is
                // still positioned and shown.
                catscrollstatus++;
            }
        }


        if (catscrollstatus == 3)
        {
            // Same step rule as the slide-in, using the distance initcatscrollout recomputed from
            // the current position.
            dist = catscrollydist / plaquetimeset;
            dist *= Time.deltaTime;
            catscrollyloc += dist;

            catscrolltimer -= Time.deltaTime;
            if (catscrolltimer < 0.0f)
            {
                catscrollstatus = 0;
            }
        }


        // State 0 can only be reached here by state 3 ending this frame, since state 0 returned at
        // the top. Both objects are deactivated until the next slide-in.
        if (catscrollstatus == 0)
        {
            gobjCatScroll.SetActive(false);
            gobjCatScrollText.SetActive(false);
            return;
        }

        // Banner and text share one point, with the text 0.1 nearer in z; both are reactivated
        // every frame while in states 1 to 3.
        convertscreentodisplayxy(catscrollxloc, catscrollyloc, 1.0f);
        gobjCatScroll.transform.position = new Vector3(convx, convy, nameplatelayer);
        gobjCatScrollText.transform.position = new Vector3(convx, convy, nameplatelayer - 0.1f);

        gobjCatScroll.SetActive(true);
        gobjCatScrollText.SetActive(true);
    }


    // challenge
    private void handlechallenge()
    {
        // The alert only opens on the main menu or the board. In any other state challengeready
        // stays true, and the alert appears on the first call after the game returns to one of
        // those states. Clearing the flag after initalertmessage gives one alert per time the flag
        // is set.
        if ((gamestate == gamestatemainmenu) || (gamestate == gamestateboard))
        {
            if (challengeready == true)
            {
                alerttitle = "Challenge";
                alertmessage = challengemessage;
                alertbutton = "Done";
                alertcoins = 0;
                initalertmessage();
                challengeready = false;
            }
        }
    }


    /// <summary>
    /// Sanitises text. It trims both ends, then copies characters one by one, dropping &amp; " # $
    /// % ' ; and everything outside 32..126 (control characters, tabs, newlines, any non-ASCII
    /// letter). It maps , to . and &lt; to ( and &gt; to ) and \ to /. Example: "  Bob's &lt;A&gt;,
    /// \x " becomes "Bobs (A). /x". stem1 must not be null because Trim is called on it. Empty
    /// input returns an empty string, and the result is never longer than the trimmed input.
    /// </summary>
    private string parsestring(string stem1)
    {
        // sanitize name by removing or replacing special chars
        char[] newname = new char[256];
        stem1 = stem1.Trim();
        int slen = stem1.Length;
        string newstring = string.Empty;
        newname = stem1.ToCharArray();

        for (int i = 0; i < slen; i++)
        {
            // Tests run in order and the first match wins. All the listed specials lie inside
            // 32..126, so the two range tests at the end only catch what is left.
            if (newname[i] == '&')
                newstring += string.Empty;
            else if (newname[i] == '"')			// since Unity cannot handle ", neither can we
                newstring += string.Empty;
            else if (newname[i] == '#')
                newstring += string.Empty;
            else if (newname[i] == '$')
                newstring += string.Empty;
            else if (newname[i] == '%')
                newstring += string.Empty;
            else if (newname[i] == 0x27)
                newstring += string.Empty;
            else if (newname[i] == ',')
                newstring += ".";
            else if (newname[i] == ';')
                newstring += string.Empty;
            else if (newname[i] == '<')
                newstring += "(";
            else if (newname[i] == '>')
                newstring += ")";
            else if (newname[i] == '\\')
                newstring += "/";
            else if (newname[i] > 126)
                newstring += string.Empty;
            else if (newname[i] < 32)
                newstring += string.Empty;
            else
                newstring += (newname[i]);
        }

        return newstring;
    }


    /// <summary>
    /// Same rule as the challenge alert, keyed on defeatready and titled Defeated.
    /// </summary>
    private void handledefeat()
    {
        if ((gamestate == gamestatemainmenu) || (gamestate == gamestateboard))
        {
            if (defeatready == true)
            {
                alerttitle = "Defeated";
                alertmessage = defeatmessage;
                alertbutton = "Done";
                alertcoins = 0;
                initalertmessage();
                defeatready = false;
            }
        }
    }


    /// <summary>
    /// Same rule again for winnerready; each of the three alerts writes the same
    /// alerttitle/alertmessage fields before initalertmessage.
    /// </summary>
    private void handlewinner()
    {
        if ((gamestate == gamestatemainmenu) || (gamestate == gamestateboard))
        {
            if (winnerready == true)
            {
                alerttitle = "Winner";
                alertmessage = winnermessage;
                alertbutton = "Done";
                alertcoins = 0;
                initalertmessage();
                winnerready = false;
            }
        }
    }


    private void resetintadtimer()
    {
        // Stores an absolute deadline in milliseconds rather than a countdown: now + 300 000.
        intadstimer = CurrentTimeMillis() + (300 * 1000);       // 5 min
    }


    private void resetpromotimer()
    {
        // Same kind of deadline, now + 480 000 ms. This and the long version both write
        // promotimer, so the last call wins.
        promotimer = CurrentTimeMillis() + (480 * 1000);       // 8 min
    }


    private void resetpromotimerlong()
    {
        // Long variant: now + 1 500 000 ms.
        promotimer = CurrentTimeMillis() + (1500 * 1000);       // 25 min
    }


    /// <summary>
    /// Returns true only when both hold: youpins is at least currentgamewinpins - 1, and the spot
    /// at questionindex is questiontypespiritpin. Example with currentgamewinpins 5: youpins 3
    /// gives false; youpins 4 on a spirit pin spot gives true; youpins 4 on another spot gives
    /// false. questionindex must be a valid SpotType index.
    /// </summary>
    private bool lostgame()
    {
        if (youpins < (currentgamewinpins - 1))		// less than current-1, game is not lost yet
            return false;

        if (SpotType[questionindex] != questiontypespiritpin)		// current question must spirit point, game is still live
            return false;
            
        return true;
    }


    /// <summary>
    /// Opens the code-redemption box with the same two-button layout, but title and message use
    /// infoboardtextcolor, and slot 1 is Submit with infoactionsubmitcode. strinputname is set to
    /// the stored user name. The code itself is typed into strinputcode1..4 by checkdrawinfoUI, and
    /// this method leaves those fields as they were.
    /// </summary>
    private void initinfosubmitcode()
    {
        strinputname = gamedata.UserName;
        infostatus = 1;
        infotype = infotypesubmitcode;
        infotimer = infotimerset;

        TextMesh tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "ENTER CODE";

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1questionsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        string msg = "Enter your code to redeem it.";
        tm.text = msg;

        infoxloc = wxsize / 2.0f;
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2.0f;
        infoylocfinal = wysize / 2.0f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float x, y;
        x = infoxloc;
        y = infoyloc - textureframes[frametypeinfo].height / 2;
        y += (gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f);		// / 2.0f for midpoint
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = infoboardtextcolor;

        x = infoxloc;
        y = infoyloc;
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = infoboardtextcolor;

        int i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondone;
        infobuttonxloc[i] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4;		// shift off 1/4
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Cancel";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;

        i = 1;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactionsubmitcode;
        infobuttonxloc[i] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;		// shift off 1/4
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Submit";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }


    /// <summary>
    /// Opens the feedback box: strinputname is emptied so the feedback field starts blank, and slot
    /// 1 is Send with infoactionfeedback. Title and message use infoboardtextcolor.
    /// </summary>
    private void initinfofeedback()
    {
        strinputname = string.Empty;
        infostatus = 1;
        infotype = infotypefeedback;
        infotimer = infotimerset;

        TextMesh tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "FEEDBACK";

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1questionsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        // The 256 stated here matches the maxLength given to the feedback TextField in
        // checkdrawinfoUI.
        string msg = "Please tell us how we can improve the game\nor\nReport a problem with the game.\n(max 256 chars)";
        tm.text = msg;

        infoxloc = wxsize / 2.0f;
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2.0f;
        infoylocfinal = wysize / 2.0f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float x, y;
        x = infoxloc;
        y = infoyloc - textureframes[frametypeinfo].height / 2;
        y += (gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f);		// / 2.0f for midpoint
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = infoboardtextcolor;

        x = infoxloc;
        y = infoyloc;
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = infoboardtextcolor;

        int i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondone;
        infobuttonxloc[i] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4;		// shift off 1/4
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Cancel";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;

        i = 1;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactionfeedback;
        infobuttonxloc[i] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;		// shift off 1/4
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Send";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }

    /// <summary>
    /// Draws IMGUI text fields over the current info box according to infotype, and draws nothing
    /// for other types. GUI calls are only valid inside OnGUI, so this must be called from there.
    /// Each TextField returns the edited string, which is stored back so input survives between GUI
    /// events. SetNextControlName names each field so focus can be set by name.
    /// </summary>
    private void checkdrawinfoUI()
    {
        float x;
        float y;

        try
        {
            if (infotype == infotyperename)
            {
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("focusname");
                // Screen.width / 2 is integer division. Example: width 1920 and scale 2 give x =
                // 960 - 500 = 460 for a 1000-wide field. y is infoyloc plus half the title and
                // half the message rendered heights, all multiplied by scale.
                x = UnityEngine.Screen.width / 2 - (500.0f * scale / 2.0f);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                // At most 16 characters, written into the shared strinputname buffer.
                strinputname = GUI.TextField(new Rect(x, y, 500.0f * scale, 80.0f * scale), strinputname, 16);
            }
            else if (infotype == infotypefindfriend)
            {
                // Find-friend uses the same position, size, 16-character limit and buffer as
                // rename.
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("focusname");
                x = UnityEngine.Screen.width / 2 - (500.0f * scale / 2.0f);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                strinputname = GUI.TextField(new Rect(x, y, 500.0f * scale, 80.0f * scale), strinputname, 16);
            }
            else if (infotype == infotypefeedback)
            {
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("focusname");
                // The feedback field is 750 × scale wide, centred, and allows 256 characters.
                x = UnityEngine.Screen.width / 2 - (750.0f * scale / 2.0f);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                strinputname = GUI.TextField(new Rect(x, y, 750.0f * scale, 80.0f * scale), strinputname, 256);
            }
            else if (infotype == infotypesubmitcode)
            {
                // Each code field is uppercased before it is drawn, so lowercase typed in one GUI
                // event shows as uppercase on the next. The four fields are 175 × scale wide at
                // -388, -188, +12 and +212 from screen centre: 200 apart with 25 gaps, spanning
                // -388 to +387 so the row is centred. Each takes at most 5 characters.
                strinputcode1 = strinputcode1.ToUpper();
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("strinputcode1");
                x = UnityEngine.Screen.width / 2 - (388.0f * scale);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                strinputcode1 = GUI.TextField(new Rect(x, y, 175.0f * scale, 80.0f * scale), strinputcode1, 5);
                
                strinputcode2 = strinputcode2.ToUpper();
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("strinputcode2");
                x = UnityEngine.Screen.width / 2 - (188.0f * scale);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                strinputcode2 = GUI.TextField(new Rect(x, y, 175.0f * scale, 80.0f * scale), strinputcode2, 5);

                strinputcode3 = strinputcode3.ToUpper();
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("strinputcode3");
                x = UnityEngine.Screen.width / 2 + (12.0f * scale);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                strinputcode3 = GUI.TextField(new Rect(x, y, 175.0f * scale, 80.0f * scale), strinputcode3, 5);

                strinputcode4 = strinputcode4.ToUpper();
                GUI.skin.textField.fontSize = (int)(basefontsize * scale);
                GUI.SetNextControlName("strinputcode4");
                x = UnityEngine.Screen.width / 2 + (212.0f * scale);
                y = infoyloc;
                y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y += gobjInfoMessageText.GetComponent<Renderer>().bounds.size.y / 2.0f;
                y *= scale;
                strinputcode4 = GUI.TextField(new Rect(x, y, 175.0f * scale, 80.0f * scale), strinputcode4, 5);
            }
        }
        catch (System.FormatException e)
        {
            print(e);
        }

    }



    // networking support

    private void handlenetworkicon()
    {
        // All four icons are hidden on every call, so at most one is visible, and none is outside
        // the networking state. gobjNetworkIcon needs at least 4 entries.
        for (int i = 0; i < 4; i++)
        {
            gobjNetworkIcon[i].SetActive(false);
        }

        if (gamestate != gamestatenetworking)
            return;


        // Each time neticontimer runs out it resets to neticontimerset and advances the frame 0,
        // 1, 2, 3, 0 and so on. Example: neticontimerset 0.25 gives a 1 s full cycle.
        neticontimer -= Time.deltaTime;
        if (neticontimer < 0.0f)
        {
            neticontimer = neticontimerset;
            neticonval++;
            if (neticonval > 3)
                neticonval = 0;
        }

        gobjNetworkIcon[neticonval].SetActive(true);
    }


    /// <summary>
    /// Ping-pongs floatdoll1yplus between 0 and 50 at 20 units per second, 2.5 s each way. Each end
    /// clamps the value and flips floatdoll1dir. gobjPlacePin is then placed at 6/10 of wxsize plus
    /// manualpinxplus, and half of wysize.
    /// </summary>
    private void handlefloatdolls()
    {
        // Despite the name, this is the distance for this frame: 20 × deltaTime, about 0.33 at 60
        // fps.
        float duration = 20.0f;
        duration *= Time.deltaTime;
        if (floatdoll1dir == 0)             // going up
        {
            floatdoll1yplus += duration;
            if (floatdoll1yplus > 50.0f)
            {
                floatdoll1yplus = 50.0f;
                floatdoll1dir = 1;
            }
        }
        else if (floatdoll1dir == 1)        // going down
        {
            floatdoll1yplus -= duration;
            if (floatdoll1yplus < 0.0f)
            {
                floatdoll1yplus = 0.0f;
                floatdoll1dir = 0;
            }
        }
        convertscreentodisplayxy(wxsize / 10.0f * 6.0f + manualpinxplus, wysize / 10.0f * 5.0f, 1.0f);
        gobjPlacePin.transform.position = new Vector3(convx, convy, placepinlayer);
    }


    /// <summary>
    /// Opens a one-button box showing specialtitle and specialmsg. Title and message are scaled by
    /// infotitlescale and infomessagescale instead of 1, and only slot 0 is filled, with a centred
    /// Done button.
    /// </summary>
    private void initinfospecial()
    {
        infostatus = 1;
        infotype = infotypespecial;
        infotimer = infotimerset;

        TextMesh tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = specialtitle;


        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1questionsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        string msg = specialmsg;
        // getformatstring wraps the message to 70% of the frame width, so an 800-wide frame gives
        // 560.
        msg = getformatstring(tm, msg, textureframes[frametypeinfo].width*0.7f);
        tm.text = msg;


        infoxloc = wxsize / 2.0f;
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2.0f;
        infoylocfinal = wysize / 2.0f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float x, y;
        x = infoxloc;
        y = infoyloc - textureframes[frametypeinfo].height / 2;
        y += (gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f);		// / 2.0f for midpoint
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(infotitlescale, infotitlescale, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);


        x = infoxloc;
        y = infoyloc;
        convertscreentodisplayxy(x, y, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(infomessagescale, infomessagescale, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);


        int i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondone;
        // An x offset of 0 centres the single button under the box, unlike the ±w/4 positions in
        // the two-button boxes.
        infobuttonxloc[i] = 0.0f;
        infobuttonyloc[i] = textureframes[frametypeinfo].height / 2;	// Y coord of TOP LEFT of button relative to file's info box
        infobuttonxsize[i] = texturealertbutton.width / 2;
        infobuttonysize[i] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int)OBJfont1alertsize;
        tm.characterSize = (int)OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Done";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }
}
