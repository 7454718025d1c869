/*
 * Builds the info board panels (a forced message, paged help, an offline notice, a secret doll
 * note and a challenge prompt), toggles the table candle flames, reschedules the game token
 * notification and swaps the dolls on the shelf frames. Each panel writes the shared info state:
 * status, type, timer, a start and final position with the distance between them, and buttons held
 * in parallel arrays of active flag, action, offset from the board centre and half-size. Text
 * objects are placed with convertscreentodisplayxy, which leaves its result in convx and convy.
 * Those two fields must be read right after each call, before the next call overwrites them. The
 * doll swap changes one shelf frame per call while gamestate is the swap state, then returns to
 * the shelf state after six.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener
{   
    /////////////INFO BOARD
    
    private void initinfoforce()
    {
        // Shows forcetitle and forcemsg. The board starts off screen and ends at the screen
        // centre; only slot 0 of the button arrays is written here, so other slots keep the flags
        // they already have.
        infostatus = 1;
        infotype = infotypespecial;
        infotimer = infotimerset;
        TextMesh tm;

        tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = forcetitle;

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1questionsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        // Wraps the message to 70% of the info frame's width, so long text breaks into lines
        // inside the frame.
        string formattedString = getformatstring(tm, forcemsg, ((Texture2D) textureframes[frametypeinfo]).width * 0.7f);
        tm.text = formattedString;

        infoxloc = wxsize / 2f;
        // The start y is twice the frame height above zero. For example, with a 256-pixel-high
        // frame and a 960-high screen, y goes from -512 to 480, so infoydist is 992, while
        // infoxdist is 0 because x is the centre at both ends.
        infoyloc = 0 - ((Texture2D) textureframes[frametypeinfo]).height * 2;

        infoxlocfinal = wxsize / 2f;
        infoylocfinal = wysize / 2f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;


        float x = infoxloc;
        // The title sits half a frame height from the board centre, shifted by its own rendered
        // height. That height is read after the text is set, so it matches the new title.
        float y = infoyloc - ((Texture2D) textureframes[frametypeinfo]).height / 2;
        y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y;
        convertscreentodisplayxy(x, y, 1.0f);
        // Text is placed 0.1 along z from the board layer and buttons 1.0, with button text a
        // further 0.1, so no two layers share a depth.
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
        infobuttonaction[i] = infoactionexit;
        infobuttonxloc[i] = 0;
        // A button's location is an offset from infoxloc/infoyloc: x 0 centres it, and y is half
        // the frame height, at the frame's edge. The stored size is half the button texture, a
        // half-extent around that point.
        infobuttonyloc[i] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
        infobuttonxsize[i] = ((Texture2D) texturealertbutton).width / 2;
        infobuttonysize[i] = ((Texture2D) texturealertbutton).height / 2;

        // The button and its label use the same converted point, so the label stays centred on the
        // button.
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "EXIT";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }
    
    private void initinfohelp()
    {
        // Sets up the help board and its single Done button, then lets updateinfohelp fill in the
        // page text and the page buttons. The title and message use scale 1 and
        // infoboardtextcolor, not the white and the title and message scales used by the other
        // panels.
        infostatus = 1;
        infotype = infotypehelp;
        infotimer = infotimerset;
        TextMesh tm;

        tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "ABOUT TRIVIA VOODOO";
        
        infoxloc = wxsize / 2f;
        infoyloc = 0 - ((Texture2D) textureframes[frametypeinfo]).height * 2;

        infoxlocfinal = wxsize / 2f;
        infoylocfinal = wysize / 2f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;


        float x = infoxloc;
        float y = infoyloc - ((Texture2D) textureframes[frametypeinfo]).height / 2;
        // tm still points at the title's TextMesh here, so this is the same title height the other
        // panels read from gobjInfoTitleText.
        y += tm.GetComponent<Renderer>().bounds.size.y;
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

        int i;

        i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondone;
        infobuttonxloc[i] = 0;
        infobuttonyloc[i] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
        infobuttonxsize[i] = ((Texture2D) texturealertbutton).width / 2;
        infobuttonysize[i] = ((Texture2D) texturealertbutton).height / 2;

        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Done";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
        
        // Must run after infoxloc/infoyloc are set, because it places the Next and Prev buttons
        // relative to them.
        updateinfohelp();
    }

    /// <summary>
    /// Redraws the current help page, infohelpscreen, and shows only the page buttons that apply.
    /// It can be called again after infohelpscreen changes, without redoing the rest of the board.
    /// </summary>
    private void updateinfohelp()
    {
        TextMesh tm;

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1questionsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        string someString = infohelptext[infohelpscreen];
        // Help pages wrap to 90% of the frame width, wider than the 70% used by the force and
        // offline messages.
        string formattedString = getformatstring(tm, someString, ((Texture2D) textureframes[frametypeinfo]).width * 0.9f);
        tm.text = formattedString;

        // Slots 1 and 2 are cleared and hidden first, so a button from the previous page doesn't
        // stay on a page where it no longer applies.
        infobuttonactive[1] = 0;
        infobuttonactive[2] = 0;

        gobjInfoButtonText[1].SetActive(false);
        gobjInfoButtonText[2].SetActive(false);
        gobjInfoButton[1].SetActive(false);
        gobjInfoButton[2].SetActive(false);

        // With three pages, page 0 shows only Next, page 1 shows both, and page 2 shows only Prev.
        // With a single page, neither is shown.
        if (infohelpscreen < infohelptext.Length - 1)
        {
            infobuttonactive[1] = 1;
            infobuttonaction[1] = infoactionhelpnext;
            // This puts the button at 13/16 of the frame width, measured from its left edge, in
            // integer pixels. For a 512-wide frame: -256 + 32*13 = 160. Prev uses 3/16, giving
            // -160, so the two sit at mirrored positions.
            infobuttonxloc[1] = 0 - ((Texture2D) textureframes[frametypeinfo]).width / 2 + ((Texture2D) textureframes[frametypeinfo]).width / 16 * 13;
            infobuttonyloc[1] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
            infobuttonxsize[1] = ((Texture2D) texturealertbutton).width / 2;
            infobuttonysize[1] = ((Texture2D) texturealertbutton).height / 2;

            convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
            gobjInfoButton[1].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

            tm = gobjInfoButtonText[1].GetComponent<TextMesh>();
            tm.fontSize = (int) OBJfont1alertsize;
            tm.characterSize = (int) OBJfont1basesize;
            tm.alignment = TextAlignment.Center;
            tm.text = "Next";
            convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
            gobjInfoButtonText[1].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
            gobjInfoButtonText[1].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            gobjInfoButtonText[1].GetComponent<Renderer>().material.color = infotextcolor;
        }

        if (infohelpscreen > 0)
        {
            // These lines set the position and text of the Prev objects but don't call
            // SetActive(true) on them.
            infobuttonactive[2] = 1;
            infobuttonaction[2] = infoactionhelpprev;
            infobuttonxloc[2] = 0 - ((Texture2D) textureframes[frametypeinfo]).width / 2 + ((Texture2D) textureframes[frametypeinfo]).width / 16 * 3;
            infobuttonyloc[2] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
            infobuttonxsize[2] = ((Texture2D) texturealertbutton).width / 2;
            infobuttonysize[2] = ((Texture2D) texturealertbutton).height / 2;

            convertscreentodisplayxy(infobuttonxloc[2] + infoxloc, infobuttonyloc[2] + infoyloc, 1.0f);
            gobjInfoButton[2].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

            tm = gobjInfoButtonText[2].GetComponent<TextMesh>();
            tm.fontSize = (int) OBJfont1alertsize;
            tm.characterSize = (int) OBJfont1basesize;
            tm.alignment = TextAlignment.Center;
            tm.text = "Prev";
            convertscreentodisplayxy(infobuttonxloc[2] + infoxloc, infobuttonyloc[2] + infoyloc, 1.0f);
            gobjInfoButtonText[2].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
            gobjInfoButtonText[2].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            gobjInfoButtonText[2].GetComponent<Renderer>().material.color = infotextcolor;
        }
    }
    
    
    private void initinfogameclosed()
    {
        // Switches the whole game into the closed state before the board is built, so the offline
        // notice isn't tied to whatever state was running before.
        gamestate = gamestategameclosed;
        
        infostatus = 1;
        infotype = infotypegameclosed;
        infotimer = infotimerset;
        TextMesh tm;

        tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "OFFLINE";

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1questionsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        string someString = "Trivia Voodoo is currently Offline for routine maintenance. It will be open again in a few minutes.";
        string formattedString = getformatstring(tm, someString, ((Texture2D) textureframes[frametypeinfo]).width * 0.7f);
        tm.text = formattedString;

        infoxloc = wxsize / 2f;
        infoyloc = 0 - ((Texture2D) textureframes[frametypeinfo]).height * 2;

        infoxlocfinal = wxsize / 2f;
        infoylocfinal = wysize / 2f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;


        float x = infoxloc;
        float y = infoyloc - ((Texture2D) textureframes[frametypeinfo]).height / 2;
        y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y;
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
        // This panel's only button carries the game-closed action rather than the plain done
        // action used by the help and secret doll boards.
        infobuttonaction[i] = infoactiongameclosed;
        infobuttonxloc[i] = 0;
        infobuttonyloc[i] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
        infobuttonxsize[i] = ((Texture2D) texturealertbutton).width / 2;
        infobuttonysize[i] = ((Texture2D) texturealertbutton).height / 2;

        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Done";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }
    
    private void initinfospecialdoll()
    {
        infostatus = 1;
        infotype = infotypespecialdoll;
        infotimer = infotimerset;
        TextMesh tm;

        tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "SECRET DOLL";

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1questionsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        // The message isn't passed through getformatstring; the embedded newline is the only line
        // break, so a longer text would not wrap to the frame.
        string someString = "These Special Dolls can only be unlocked\nby doing certain things in the game.";
        tm.text = someString;

        infoxloc = wxsize / 2f;
        infoyloc = 0 - ((Texture2D) textureframes[frametypeinfo]).height * 2;

        infoxlocfinal = wxsize / 2f;
        infoylocfinal = wysize / 2f;

        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;


        float x = infoxloc;
        float y = infoyloc - ((Texture2D) textureframes[frametypeinfo]).height / 2;
        y += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y;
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

        int i;

        i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondone;
        infobuttonxloc[i] = 0;
        infobuttonyloc[i] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
        infobuttonxsize[i] = ((Texture2D) texturealertbutton).width / 2;
        infobuttonysize[i] = ((Texture2D) texturealertbutton).height / 2;

        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Done";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }

    private void initcandles()
    {
        // The candleson guard makes repeated calls harmless: without it, a second call would
        // create the flame effects again under the same ids.
        if (candleson == true)
        {
            return;
        }
        candleson = true;
        // The flames take effect ids 17 to 23, and destroycandles removes them by the same ids; changing one side without the other leaves
        // a flame behind. Offsets are from hpxloc/hpyloc, with every y raised by 15.
        createeffect(17, "candleflame2a", hpxloc + 37, hpyloc + 129 - 15, toplayer - 0.2f);
        createeffect(18, "candleflame2b", hpxloc + 100, hpyloc + 69 - 15, toplayer - 0.2f);
        createeffect(19, "candleflame2a", hpxloc + 145, hpyloc + 47 - 15, toplayer - 0.2f);
        createeffect(20, "candleflame2c", hpxloc + 201, hpyloc + 88 - 15, toplayer - 0.2f);

        createeffect(21, "candleflame2b", hpxloc + 650, hpyloc + 74 - 15, toplayer - 0.2f);
        createeffect(22, "candleflame2a", hpxloc + 731, hpyloc + 57 - 15, toplayer - 0.2f);
        createeffect(23, "candleflame2c", hpxloc + 859, hpyloc + 109 - 15, toplayer - 0.2f);
    }

    private void destroycandles()
    {
        // Returns early if the candles are already off, so destroyeffect is only called for flames
        // that initcandles created.
        if (candleson == false)
        {
            return;
        }
        candleson = false;
        destroyeffect(17);
        destroyeffect(18);
        destroyeffect(19);
        destroyeffect(20);

        destroyeffect(21);
        destroyeffect(22);
        destroyeffect(23);
    }
    
    
    private void managetokentimer()
    {
        // Any pending token notification is cancelled first, so calling this again replaces the
        // old schedule instead of adding a second one. It is also cancelled when the player has no
        // need of one.
        UTNotifications.Manager.Instance.CancelNotification(ScheduledNotificationId4);
        // Nothing is rescheduled when the player is subscribed, still has tokens or has unlimited
        // tokens. The notification only matters when the player is out of tokens.
        if (subscribed == true) return;
        if (tokens > 0) return;

		if (unlimitedtokens != 0) return;
		
        Dictionary<string, string> customData = new Dictionary<string, string>();
        customData.Add("gametoken", "gametoken");
        // tokentime is divided by 1000 to get seconds, and 10 seconds are added. For example, a
        // tokentime of 60000 gives a 70-second delay.
        int delaysecs4 = (int) (tokentime / 1000 + 10);
        UTNotifications.Manager.Instance.ScheduleNotification(delaysecs4, "Trivia Voodoo", "You have a Game Token Available!", ScheduledNotificationId4, customData, "triviavoodoo_profile", -1);
    }
    
    
    private void handleswapdolls()
    {
        // Handles one shelf frame per call, chosen by swapdollsindex, and does nothing outside the
        // swap state.
        if (gamestate != gamestateswapdolls) return;
        
        int i;
        int frameindex = 0;
        
        // get frame index
        for (i = 0; i < maxframes; i++)
        {
            // Counts only active frames that select a doll, so swapdollsindex means the n-th doll
            // frame, not the n-th frame slot. With index 2, the loop stops at the third such
            // frame. On a break, frameindex equals swapdollsindex.
            if (framestatus[i] == 0) continue;
            if (frameaction[i] != frameactionselectdoll) continue;
            
            if (frameindex == swapdollsindex) break;
            frameindex++;
        }
        
        // When fewer doll frames exist than swapdollsindex needs, the method returns without
        // advancing swapdollsindex. The state then stays as it is and the next call searches
        // again.
        if (i >= maxframes) return;
        // Steps the frame's doll model by swapdollsdir, then wraps once. With 20 models, 19 + 1
        // becomes 0 and 0 - 1 becomes 19. A single wrap covers steps between -maxdollmodels and
        // maxdollmodels.
        frameitem[i] = frameitem[i] + swapdollsdir;
        
        // wrap around
        if (frameitem[i] >= maxdollmodels)
        {
            frameitem[i] = frameitem[i] - maxdollmodels;
        }
        else if (frameitem[i] < 0)
        {
            frameitem[i] = frameitem[i] + maxdollmodels;
        }

		// The overlay is hidden first, and only the '0' and '2' branches turn it back on, so a
		// doll in another state never keeps the previous doll's overlay.
		gobjFramesExtra[i].SetActive(false);

		// The doll's character in DollsString picks its state: '0' sets locked to 1 with the
		// textureframesextra overlay, '2' sets 0 with the textureframesextra2 overlay, '3' sets 2
		// with a blacked-out picture, and any other character sets 0 with no overlay.
		if (DollsString[frameitem[i]] == '0')
		{
			framelocked[i] = 1;
				
			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, ((Texture2D) textureframesextra).width, ((Texture2D) textureframesextra).height);
			gobjFramesExtra[i].GetComponent<SpriteRenderer>().sprite = UnityEngine.Sprite.Create(textureframesextra, loc, pv, 1.0f);
			convertscreentodisplayxy(framexloc[i], frameyloc[i], 1.0f);
			gobjFramesExtra[i].transform.position = new Vector3(convx, convy, framelayer - 0.2f);
			gobjFramesExtra[i].transform.localRotation = Quaternion.identity;
			// Random.Range with int arguments excludes the upper bound, so the overlay tilt is 45
			// to 69 degrees.
			float tempangle = 45 + Random.Range(0, 25);
			gobjFramesExtra[i].transform.Rotate(0, 0, tempangle);
			gobjFramesExtra[i].SetActive(true);
		}
		else if (DollsString[frameitem[i]] == '2')
		{
			framelocked[i] = 0;

				convertscreentodisplayxy(framexloc[i], frameyloc[i], 1.0f);
				pv = new Vector2(0.5f, 0.5f);
				loc = new Rect(0, 0, ((Texture2D) textureframesextra2).width, ((Texture2D) textureframesextra2).height);
				gobjFramesExtra[i].GetComponent<SpriteRenderer>().sprite = UnityEngine.Sprite.Create(textureframesextra2, loc, pv, 1.0f);
				gobjFramesExtra[i].transform.position = new Vector3(convx, convy, framelayer - 0.2f);
				gobjFramesExtra[i].transform.localRotation = Quaternion.identity;
				float tempangle = 45 + Random.Range(0, 25);
				gobjFramesExtra[i].transform.Rotate(0, 0, tempangle);
				gobjFramesExtra[i].SetActive(true);
		}
		else if (DollsString[frameitem[i]] == '3')
		{
			framelocked[i] = 2;
		}
		else
		{
			framelocked[i] = 0;
		}

		// delete last texture if it exists
		if (textureshelfdolls[frameindex] != null)
		{
			// Drops the reference to the previous doll texture before UnloadUnusedAssets, so that
			// texture is no longer held by this array when unused assets are unloaded.
			textureshelfdolls[frameindex] = null;
		}

		Resources.UnloadUnusedAssets();
		
		// load new doll texture

		if (DollsString[frameitem[i]] =='3')
		{
			// A '3' doll shows the shared blacked-out image instead of its own texture from
			// texturedollnames.
			textureshelfdolls[frameindex] = Resources.Load("dolls/dollnew_blackedout") as Texture2D;
		}
		else
		{
			textureshelfdolls[frameindex] = Resources.Load(texturedollnames[frameitem[i]]) as Texture2D;
		}

		// trigger animate frame sequence
		initframeswing2(i);
		
		// add stuff on table
		createeffect(-1, "magic_puff_doll", framexloc[i], frameyloc[i], touchlayer);
		
		// convert to new display settings
		convertscreentodisplayxy(framexloc[i], frameyloc[i], 1.0f);
		gobjFrames[i].transform.position = new Vector3(convx, convy, framelayer);
		gobjFramesText[i].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
		
		// Every doll sprite takes its pivot from the first row of dolloffsets, whichever model is
		// shown.
		pv = new Vector2(dolloffsets[0, 0], dolloffsets[0, 1]);

		// If Resources.Load found no texture under the name, this texture is null and reading its
		// width throws.
		loc = new Rect(0, 0, textureshelfdolls[frameindex].width, textureshelfdolls[frameindex].height);
		gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureshelfdolls[frameindex], loc, pv, 1.0f);

		gobjFrames[i].transform.localScale = new Vector3(dollstorescale, dollstorescale, 0.0f);
		gobjFrames[i].transform.localRotation = Quaternion.identity;
		// Tilts the doll by 22 to 25 degrees, because the upper bound of Random.Range(0, 4) is
		// excluded.
		float angle = 25 - Random.Range(0, 4);
		gobjFrames[i].transform.Rotate(0, 0, angle);

		TextMesh tm = gobjFramesText[i].GetComponent<TextMesh>();
		tm.fontSize = (int) OBJbasefontsize;
		tm.characterSize = (int) OBJfontsize;
		tm.alignment = TextAlignment.Center;
		// Clears the frame's label; the doll frame itself carries no text.
		tm.text = "";
		
		gobjFrames[i].SetActive(true);
		gobjFramesText[i].SetActive(true);
		
		
		// Six calls in the swap state fill six doll frames, one each, and then control goes back
		// to the doll shelf state.
		swapdollsindex++;
		if (swapdollsindex >= 6)
		{
		    gamestate = gamestatedollshelf;
		}
    }
    
    
    /// <summary>
    /// gid indexes gamelistOppName and gamelistCat, so it must be a valid entry in those lists. It
    /// is kept in infoindex so the Accept or Decline action can tell which game the answer is for.
    /// </summary>
    private void initinfochallenge(int gid)
    {
        playsound(soundidusetarot);
        
        infoindex = gid;
        
        // Unlike the other panels, this one sets neither infostatus nor the board's start and
        // final positions. Its buttons are placed from whatever infoxloc/infoyloc already hold.
        infotype = infotypechallengeinfo;
        infotimer = infotimerset;
        TextMesh tm;

        tm = gobjInfoTitleText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Challenge!";

        tm = gobjInfoMessageText.GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1questionsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        // The message is built with explicit newlines rather than getformatstring, so a long
        // opponent or category name stays on one line.
        string someString = gamelistOppName[gid] + " has challenged\nyou to a game of\n" + gamelistCat[gid] + "\n\nDo you accept the challenge?";
        tm.text = someString;

        int i;

        // Clears all twelve button flags before setting two, so buttons from an earlier panel,
        // such as the help page's Next and Prev, are turned off. This requires the button arrays
        // to hold at least twelve entries.
        for (i = 0; i < 12; i++)
        {
            infobuttonactive[i] = 0;
        }

        i = 0;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactiondecline;
        // Decline goes on the left at 3/16 of the frame width and Accept on the right at 13/16,
        // the same positions as Prev and Next on the help pages.
        infobuttonxloc[i] = 0 - ((Texture2D) textureframes[frametypeinfo]).width / 2 + ((Texture2D) textureframes[frametypeinfo]).width / 16 * 3;
        infobuttonyloc[i] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
        infobuttonxsize[i] = ((Texture2D) texturealertbutton).width / 2;
        infobuttonysize[i] = ((Texture2D) texturealertbutton).height / 2;

        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Decline";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;

        i = 1;
        infobuttonactive[i] = 1;
        infobuttonaction[i] = infoactionaccept;
        infobuttonxloc[i] = 0 - ((Texture2D) textureframes[frametypeinfo]).width / 2 + ((Texture2D) textureframes[frametypeinfo]).width / 16 * 13;
        infobuttonyloc[i] = ((Texture2D) textureframes[frametypeinfo]).height / 2;
        infobuttonxsize[i] = ((Texture2D) texturealertbutton).width / 2;
        infobuttonysize[i] = ((Texture2D) texturealertbutton).height / 2;

        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButton[i].transform.position = new Vector3(convx, convy, infolayer - 1.0f);

        tm = gobjInfoButtonText[i].GetComponent<TextMesh>();
        tm.fontSize = (int) OBJfont1alertsize;
        tm.characterSize = (int) OBJfont1basesize;
        tm.alignment = TextAlignment.Center;
        tm.text = "Accept";
        convertscreentodisplayxy(infobuttonxloc[i] + infoxloc, infobuttonyloc[i] + infoyloc, 1.0f);
        gobjInfoButtonText[i].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[i].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[i].GetComponent<Renderer>().material.color = infotextcolor;
    }
    
}
