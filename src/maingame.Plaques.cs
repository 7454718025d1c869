/*
 * Drives the sliding edge plaques and builds the purchase confirmation dialogs and token checks
 * for the game. Plaques are indexed 0 to 7 into parallel arrays (position, target, travel, side,
 * status). initplaques must fill their geometry before initplaquein or initplaqueout mark a plaque
 * to move, and handleplaques then animates and draws them each frame. checkplaquelinks turns a
 * release over a resting plaque into its action. The init*info methods only load the shared info*
 * fields, texts and button slots and set infostatus to 1, leaving the dialog at its off-screen
 * start; they do not move it themselves.
 */
using UnityEngine;

using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener {

    /// <summary>
    /// Fills the shared info dialog as a doll purchase prompt, with a Cancel button in slot 0 and a
    /// confirm button that uses slot 1 or slot 6 depending on dolltokens.
    /// </summary>
    private void initinfopurchasedoll() {
        // Setting infostatus to 1 marks the dialog as active; infotype records which prompt is
        // showing, and infotimer is reset to the shared preset.
        infostatus = 1;
        infotype = infotypepurchasedoll;
        infotimer = infotimerset;
        string ST;
        TextMesh T1;

        T1 = gobjInfoTitleText.GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "PURCHASE DOLL";
        T1.text = ST;

        T1 = gobjInfoMessageText.GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1questionsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "Would you like to purchase\nthis doll for .99 USD?";
        // Four trailing newlines add blank lines under the question inside the centred message
        // text.
        ST += "\n\n\n\n";
        T1.text = ST;

        // The dialog starts horizontally centred but two frame heights below y = 0, so it begins
        // outside the screen rectangle.
        infoxloc = wxsize / 2;
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2;
        infoylocfinal = wysize / 2;
        // infoxdist is always 0 because the start and final x are both wxsize / 2; only infoydist
        // carries travel, from the off-screen start to mid-screen.
        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float px, py;
        px = infoxloc;
        // The title sits half a frame height from the dialog centre, then moves back by the
        // title's own rendered height so that the whole title stays inside the frame.
        py = infoyloc - textureframes[frametypeinfo].height / 2;
        py += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1;
        convertscreentodisplayxy(px, py, 1.0f);
        // Texts use infolayer - 0.1 and buttons use infolayer - 1.0, so each element has its own
        // depth, offset from the dialog frame.
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        px = infoxloc;
        py = infoyloc;
        convertscreentodisplayxy(px, py, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        // Slot 0 is always the Cancel button; its action is infoactiondone, the same action used
        // by the other dialogs' cancel buttons.
        infobuttonactive[0] = 1;
        infobuttonaction[0] = infoactiondone;
        // Button x is an offset from the dialog centre: -w/2 + w/4 = -w/4. With a 400-wide frame,
        // Cancel sits 100 units left of centre, and the confirm button at -w/2 + 3w/4 sits 100
        // units right.
        infobuttonxloc[0] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4;
        infobuttonyloc[0] = textureframes[frametypeinfo].height / 2;
        // The stored size is half the button texture, so it is a half-extent measured from the
        // button centre.
        infobuttonxsize[0] = texturealertbutton.width / 2;
        infobuttonysize[0] = texturealertbutton.height / 2;
        // Both the button and its label are placed at the dialog centre plus the slot offset. The
        // label is 0.1 further along z, which puts it at a different depth from the button.
        convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
        gobjInfoButton[0].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        T1 = gobjInfoButtonText[0].GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "Cancel";
        T1.text = ST;
        convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
        gobjInfoButtonText[0].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[0].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[0].GetComponent<Renderer>().material.color = infotextcolor;

        // With no doll tokens the confirm button is slot 1, labelled Purchase and bound to
        // infoactionpurchasedoll. Otherwise slot 6 is bound to infoactionpurchasedolltoken. Both
        // take the same right-hand position.
        if (dolltokens <= 0) {
            infobuttonactive[1] = 1;
            infobuttonaction[1] = infoactionpurchasedoll;
            infobuttonxloc[1] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;
            infobuttonyloc[1] = textureframes[frametypeinfo].height / 2;
            infobuttonxsize[1] = texturealertbutton.width / 2;
            infobuttonysize[1] = texturealertbutton.height / 2;
            convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
            gobjInfoButton[1].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
            T1 = gobjInfoButtonText[1].GetComponent<TextMesh>();
            T1.fontSize = (int)OBJfont1alertsize;
            T1.characterSize = OBJfont1basesize;
            T1.alignment = TextAlignment.Center;
            ST = "Purchase";
            T1.text = ST;
            convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
            gobjInfoButtonText[1].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
            gobjInfoButtonText[1].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            gobjInfoButtonText[1].GetComponent<Renderer>().material.color = infotextcolor;
        } else {
            infobuttonactive[6] = 1;
            infobuttonaction[6] = infoactionpurchasedolltoken;
            infobuttonxloc[6] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;
            infobuttonyloc[6] = textureframes[frametypeinfo].height / 2;
            infobuttonxsize[6] = texturealertbutton.width / 2;
            infobuttonysize[6] = texturealertbutton.height / 2;
            convertscreentodisplayxy(infobuttonxloc[6] + infoxloc, infobuttonyloc[6] + infoyloc, 1.0f);
            gobjInfoButton[6].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
            T1 = gobjInfoButtonText[6].GetComponent<TextMesh>();
            T1.fontSize = (int)OBJfont1alertsize;
            T1.characterSize = OBJfont1basesize;
            T1.alignment = TextAlignment.Center;
            // Slot 6 gets an empty label string, so any wording on that button has to come from
            // the button object itself.
            ST = "";
            T1.text = ST;
            convertscreentodisplayxy(infobuttonxloc[6] + infoxloc, infobuttonyloc[6] + infoyloc, 1.0f);
            gobjInfoButtonText[6].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
            gobjInfoButtonText[6].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            gobjInfoButtonText[6].GetComponent<Renderer>().material.color = infotextcolor;
        }
    }

    /// <summary>
    /// Maps a coin product id to its dialog type and coin count, then builds the same two-button
    /// dialog as the doll prompt with a coin-count question.
    /// </summary>
    private void initpurchasecoinsinfo(int pid) {
        infostatus = 1;
        int coinamount = 0;
        if (pid == purchasecoins10) {
            infotype = infotypepurchasecoins10;
            coinamount = 10;
        }
        else if (pid == purchasecoins20) {
            infotype = infotypepurchasecoins20;
            coinamount = 20;
        }
        else if (pid == purchasecoins25) {
            infotype = infotypepurchasecoins25;
            coinamount = 25;
        }
        else if (pid == purchasecoins50) {
            infotype = infotypepurchasecoins50;
            coinamount = 50;
        }
        else if (pid == purchasecoins100) {
            infotype = infotypepurchasecoins100;
            coinamount = 100;
        }
        else if (pid == purchasecoins400) {
            infotype = infotypepurchasecoins400;
            coinamount = 400;
        }
        else if (pid == purchasecoins1000) {
            infotype = infotypepurchasecoins1000;
            coinamount = 1000;
        }
        else if (pid == purchasenewcoins50) {
            infotype = infotypepurchasenewcoins50;
            coinamount = 50;
        }
        else if (pid == purchasenewcoins100) {
            infotype = infotypepurchasenewcoins100;
            coinamount = 100;
        }
        else if (pid == purchasenewcoins200) {
            infotype = infotypepurchasenewcoins200;
            coinamount = 200;
        }
        else if (pid == purchasenewcoins800) {
            infotype = infotypepurchasenewcoins800;
            coinamount = 800;
        }
        else if (pid == purchasenewcoins2000) {
            infotype = infotypepurchasenewcoins2000;
            coinamount = 2000;
        }
        else {
            infotype = infotypepurchasecoins10;
            coinamount = 10;
        }
        infotimer = infotimerset;
        string ST;
        TextMesh T1;

        T1 = gobjInfoTitleText.GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "PURCHASE COINS";
        T1.text = ST;

        T1 = gobjInfoMessageText.GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1questionsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        // The int coinamount is concatenated into the text; for example, pid purchasenewcoins200
        // gives "Would you like to purchase 200 coins?".
        ST = "Would you like to purchase " + coinamount + " coins?";
        T1.text = ST;

        infoxloc = wxsize / 2;
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2;
        infoylocfinal = wysize / 2;
        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float px, py;
        px = infoxloc;
        py = infoyloc - textureframes[frametypeinfo].height / 2;
        py += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1;
        convertscreentodisplayxy(px, py, 1.0f);
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer-0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        px = infoxloc;
        py = infoyloc;
        convertscreentodisplayxy(px, py, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer-0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        infobuttonactive[0] = 1;
        infobuttonaction[0] = infoactiondone;
        infobuttonxloc[0] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4;
        infobuttonyloc[0] = textureframes[frametypeinfo].height / 2;
        infobuttonxsize[0] = texturealertbutton.width / 2;
        infobuttonysize[0] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
        gobjInfoButton[0].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
        T1 = gobjInfoButtonText[0].GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "Cancel";
        T1.text = ST;
        convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
        gobjInfoButtonText[0].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
        gobjInfoButtonText[0].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[0].GetComponent<Renderer>().material.color = infotextcolor;

        // Slot 1 confirms with infoactionpurchasecoins for every pack. The pack that was chosen
        // travels only through infotype.
        infobuttonactive[1] = 1;
        infobuttonaction[1] = infoactionpurchasecoins;
        infobuttonxloc[1] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;
        infobuttonyloc[1] = textureframes[frametypeinfo].height / 2;
        infobuttonxsize[1] = texturealertbutton.width / 2;
        infobuttonysize[1] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
        gobjInfoButton[1].transform.position = new Vector3(convx, convy, infolayer-1.0f);
        T1 = gobjInfoButtonText[1].GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "Purchase";
        T1.text = ST;
        convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
        gobjInfoButtonText[1].transform.position = new Vector3(convx, convy, infolayer-1.1f);
        gobjInfoButtonText[1].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[1].GetComponent<Renderer>().material.color = infotextcolor;
    }

    /// <summary>
    /// Same dialog layout as the coin prompt, but for token packs: 25 and 100 are matched
    /// explicitly, and any other id becomes the 5-token pack.
    /// </summary>
    private void initpurchasetokensinfo(int pid) {
        infostatus = 1;
        int tokenamount = 0;
        if (pid == purchasetokens25) {
            infotype = infotypepurchasetokens25;
            tokenamount = 25;
        }
        else if (pid == purchasetokens100) {
            infotype = infotypepurchasetokens100;
            tokenamount = 100;
        }
        else {
            infotype = infotypepurchasetokens5;
            tokenamount = 5;
        }
        infotimer = infotimerset;
        string ST;
        TextMesh T1;

        T1 = gobjInfoTitleText.GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "PURCHASE TOKENS";
        T1.text = ST;

        T1 = gobjInfoMessageText.GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1questionsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        // For example, pid purchasetokens100 produces "Would you like to purchase 100 Tokens?".
        ST = "Would you like to purchase " + tokenamount + " Tokens?";
        T1.text = ST;

        infoxloc = wxsize / 2;
        infoyloc = 0 - textureframes[frametypeinfo].height * 2;

        infoxlocfinal = wxsize / 2;
        infoylocfinal = wysize / 2;
        infoxdist = infoxlocfinal - infoxloc;
        infoydist = infoylocfinal - infoyloc;

        float px, py;
        px = infoxloc;
        py = infoyloc - textureframes[frametypeinfo].height / 2;
        py += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1;
        convertscreentodisplayxy(px, py, 1.0f);
        gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer-0.1f);
        gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        px = infoxloc;
        py = infoyloc;
        convertscreentodisplayxy(px, py, 1.0f);
        gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer-0.1f);
        gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        infobuttonactive[0] = 1;
        infobuttonaction[0] = infoactiondone;
        infobuttonxloc[0] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4;
        infobuttonyloc[0] = textureframes[frametypeinfo].height / 2;
        infobuttonxsize[0] = texturealertbutton.width / 2;
        infobuttonysize[0] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
        gobjInfoButton[0].transform.position = new Vector3(convx, convy, infolayer-1.0f);
        T1 = gobjInfoButtonText[0].GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "Cancel";
        T1.text = ST;
        convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
        gobjInfoButtonText[0].transform.position = new Vector3(convx, convy, infolayer-1.1f);
        gobjInfoButtonText[0].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[0].GetComponent<Renderer>().material.color = infotextcolor;

        infobuttonactive[1] = 1;
        infobuttonaction[1] = infoactionpurchasetokens;
        infobuttonxloc[1] = 0 - textureframes[frametypeinfo].width / 2 + textureframes[frametypeinfo].width / 4 * 3;
        infobuttonyloc[1] = textureframes[frametypeinfo].height / 2;
        infobuttonxsize[1] = texturealertbutton.width / 2;
        infobuttonysize[1] = texturealertbutton.height / 2;
        convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
        gobjInfoButton[1].transform.position = new Vector3(convx, convy, infolayer-1.0f);
        T1 = gobjInfoButtonText[1].GetComponent<TextMesh>();
        T1.fontSize = (int)OBJfont1alertsize;
        T1.characterSize = OBJfont1basesize;
        T1.alignment = TextAlignment.Center;
        ST = "Purchase";
        T1.text = ST;
        convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
        gobjInfoButtonText[1].transform.position = new Vector3(convx, convy, infolayer-1.1f);
        gobjInfoButtonText[1].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
        gobjInfoButtonText[1].GetComponent<Renderer>().material.color = infotextcolor;
    }

    /// <summary>
    /// Sets each plaque's start x (just outside a screen edge), resting x (flush inside that edge),
    /// y, travel and side. The animation in handleplaques slides between these two x values.
    /// </summary>
    private void initplaques() {
        // A left plaque starts with its centre half a width left of leftedge, so it sits fully
        // outside; its resting x is half a width right of leftedge.
        plaquexloc[plaquegameready] = leftedge - textureplaque[plaquegameready].width / 2;
        plaqueyloc[plaquegameready] = 0 + textureplaque[plaquegameready].height * 1.75f;
        plaquexlocfinal[plaquegameready] = leftedge + textureplaque[plaquegameready].width / 2;
        // Travel is resting x minus start x, which equals the texture width. It is positive for
        // left plaques and negative for right ones, so adding it moves each plaque inward.
        plaquexdist[plaquegameready] = plaquexlocfinal[plaquegameready] - plaquexloc[plaquegameready];
        plaquescreenside[plaquegameready] = 0; //0=left side, 1=right side.

        // A right plaque mirrors this, with start x at rightedge + w/2 and rest at rightedge -
        // w/2, giving a travel of -w.
        plaquexloc[plaqueexit] = rightedge + textureplaque[plaqueexit].width / 2;
        plaqueyloc[plaqueexit] = wysize - textureplaque[plaqueexit].height*0.75f;
        plaquexlocfinal[plaqueexit] = rightedge - textureplaque[plaqueexit].width / 2;
        plaquexdist[plaqueexit] = plaquexlocfinal[plaqueexit] - plaquexloc[plaqueexit];
        plaquescreenside[plaqueexit] = 1;

        plaquexloc[plaquefblogin] = rightedge + textureplaque[plaquefblogin].width / 2;
        plaqueyloc[plaquefblogin] = 0 + textureplaque[plaquefblogin].height / 1;
        plaquexlocfinal[plaquefblogin] = rightedge - textureplaque[plaquefblogin].width / 2;
        plaquexdist[plaquefblogin] = plaquexlocfinal[plaquefblogin] - plaquexloc[plaquefblogin];
        plaquescreenside[plaquefblogin] = 1;

        plaquexloc[plaquefbinvite] = rightedge + textureplaque[plaquefbinvite].width / 2;
        // The invite plaque uses the login plaque's height for its y, so the two share one slot;
        // initmainmenuplaques and swapFBplaques show only one of them at a time.
        plaqueyloc[plaquefbinvite] = 0 + textureplaque[plaquefblogin].height / 1;
        plaquexlocfinal[plaquefbinvite] = rightedge - textureplaque[plaquefbinvite].width / 2;
        plaquexdist[plaquefbinvite] = plaquexlocfinal[plaquefbinvite] - plaquexloc[plaquefbinvite];
        plaquescreenside[plaquefbinvite] = 1;

        plaquexloc[plaquevideo] = rightedge + textureplaque[plaquevideo].width / 2;
        // The video plaque's y is the login plaque's y plus the video plaque's own height, which
        // stacks it next to the login/invite slot.
        plaqueyloc[plaquevideo] = 0 + textureplaque[plaquefblogin].height / 1 + textureplaque[plaquevideo].height / 1;
        plaquexlocfinal[plaquevideo] = rightedge - textureplaque[plaquevideo].width / 2;
        plaquexdist[plaquevideo] = plaquexlocfinal[plaquevideo] - plaquexloc[plaquevideo];
        plaquescreenside[plaquevideo] = 1;

        plaquexloc[plaquesavegame] = rightedge + textureplaque[plaquesavegame].width / 2;
        plaqueyloc[plaquesavegame] = 0 + textureplaque[plaquesavegame].height / 2;
        plaquexlocfinal[plaquesavegame] = rightedge - textureplaque[plaquesavegame].width / 2;
        plaquexdist[plaquesavegame] = plaquexlocfinal[plaquesavegame] - plaquexloc[plaquesavegame];
        plaquescreenside[plaquesavegame] = 1;

        plaquexloc[plaquestats] = leftedge - textureplaque[plaquestats].width / 2;
        // This is the same y that handleplaques uses when ads are off; handleplaques overwrites it
        // every frame.
        plaqueyloc[plaquestats] = 0 + (textureplaque[plaquestats].height / 2 - 45);
        plaquexlocfinal[plaquestats] = leftedge + textureplaque[plaquestats].width / 2;
        plaquexdist[plaquestats] = plaquexlocfinal[plaquestats] - plaquexloc[plaquestats];
        plaquescreenside[plaquestats] = 0; //0=left side, 1=right side.
    }

    /// <summary>
    /// plaquestatus codes: 0 never shown, 1 sliding in, 2 sliding out, 3 resting and clickable, 4
    /// fully out.
    /// </summary>
    private void initplaquein(int pl) {
        plaquestatus[pl] = 1;
    }

    /// <summary>
    /// Setting status 2 starts the slide out from wherever the plaque is now, even if it was midway
    /// through sliding in.
    /// </summary>
    private void initplaqueout(int pl) {
        plaquestatus[pl] = 2;
    }

    private void removevideoplaque() {
        initplaqueout(plaquevideo);
    }

    /// <summary>
    /// The ready sound plays only when the plaque is hidden (status 0 or 4). Repeat calls while it
    /// is sliding in or resting do not play it again.
    /// </summary>
    private void initgameready() {
        if (plaquestatus[plaquegameready] == 0 || plaquestatus[plaquegameready] == 4) {
            playsound(soundidgameready);
        }
        initplaquein(plaquegameready);
    }

    private void removegameready() {
        initplaqueout(plaquegameready);
    }

    private void initsavegame() {
        initplaquein(plaquesavegame);
    }

    private void removesavegame() {
        initplaqueout(plaquesavegame);
    }

    private void initplaquestats() {
        initplaquein(plaquestats);
    }

    private void removeplaquestats() {
        initplaqueout(plaquestats);
    }

    /// <summary>
    /// Slides out the six menu plaques. The stats plaque is left alone and has its own
    /// removeplaquestats.
    /// </summary>
    private void removeplaques() {
        initplaqueout(plaquefbinvite);
        initplaqueout(plaquefblogin);
        initplaqueout(plaquevideo);
        initplaqueout(plaqueexit);
        initplaqueout(plaquegameready);
        initplaqueout(plaquesavegame);
    }

    private void initsplashplaques() {
        // The exit plaque is offered only when UnitySource is none of "WEB", "FB" or "KONG".
        if (!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG")) {
            initplaquein(plaqueexit);
        }

    }

    /// <summary>
    /// Shows invite in place of login. Both occupy the same slot, so one slides in as the other
    /// slides out.
    /// </summary>
    private void swapFBplaques() {
        initplaquein(plaquefbinvite);
        initplaqueout(plaquefblogin);
    }

    /// <summary>
    /// Picks the menu plaque set from the current state: login or invite by Facebook login status,
    /// exit by platform, video by timer, and game-ready by gamesready.
    /// </summary>
    private void initmainmenuplaques() {
        if (gamedata.FBLoggedIn) {
            initplaquein(plaquefbinvite);
            initplaqueout(plaquefblogin);
        }
        else {
            initplaqueout(plaquefbinvite);
            initplaquein(plaquefblogin);
        }
        if (!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG")) {
            initplaquein(plaqueexit);
        }

        // The video plaque is only brought in here when videoadstimer is 0; a nonzero timer does
        // not send it out.
        if (videoadstimer == 0) {
            initplaquein(plaquevideo);
        }
        // A nonzero gamesready brings in the game-ready plaque (and may play its sound); zero
        // sends it out.
        if (gamesready != 0) {
            initgameready();
        }
        else {
            removegameready();
        }
    }

    /// <summary>
    /// Runs once per frame. It advances the game-ready glow cycle, slides any moving plaques with
    /// clamping at their end positions, and places and activates every plaque that has been shown
    /// at least once.
    /// </summary>
    private void handleplaques() {
        // The stats badge is raised by 75 while ads are on. Otherwise it
        // sits 45 units lower than half its height, which is the same y that initplaques sets.
        if (ADSon) {
            plaqueyloc[plaquestats] = 0 + textureplaque[plaquestats].height / 2 + 75;
        }
        else {
            plaqueyloc[plaquestats] = 0 + (textureplaque[plaquestats].height / 2 - 45);
        }
        int i;
        float fv;
        // The glow runs as a five-stage cycle. 0 waits, then 1 fades alpha up over 1 s to 1.0, 2
        // drops about 0.25 over 0.25 s, 3 holds for 0.5 s, and 4 drops at double rate for 0.25 s
        // (to about 0.25). It then snaps to 0 and waits 2 s before the next pass.
        if (GRglowstatus == 0) {
            // For a nonzero timer this ratio is 1, so fv is just the frame time and each stage
            // counts down in real seconds.
            fv = GRglowtime / GRglowtime;
            fv *= Time.deltaTime;
            GRglowtime -= fv;
            if (GRglowtime < 0) {
                GRglowtime = 1.0f;
                GRglowstatus = 1;
            }
        }
        else if (GRglowstatus == 1) {
            fv = GRglowtime / GRglowtime;
            fv *= Time.deltaTime;
            GRglowtime -= fv;
            GRglowalpha += fv;
            if (GRglowtime < 0) {
                // Alpha is set to exactly 1.0 at the end of the fade-in, which removes any
                // overshoot from the last frame step before the fade-down stages begin.
                GRglowalpha = 1.0f;
                GRglowstatus = 2;
                GRglowtime = 0.25f;
            }
        }
        else if (GRglowstatus == 2) {
            fv = GRglowtime / GRglowtime;
            fv *= Time.deltaTime;
            GRglowtime -= fv;
            GRglowalpha -= fv;
            if (GRglowtime < 0) {
                GRglowtime = 0.5f;
                GRglowstatus = 3;
            }
        }
        else if (GRglowstatus == 3) {
            fv = GRglowtime / GRglowtime;
            fv *= Time.deltaTime;
            GRglowtime -= fv;
            if (GRglowtime < 0) {
                GRglowtime = 0.25f;
                GRglowstatus = 4;
            }
        }
        else if (GRglowstatus == 4) {
            fv = GRglowtime / GRglowtime;
            fv *= Time.deltaTime;
            GRglowtime -= fv;
            // Subtracting twice the frame time over 0.25 s takes about 0.5 off alpha; the reset to
            // 0 below hides whatever remains.
            GRglowalpha -= fv * 2;
            if (GRglowtime < 0) {
                GRglowtime = 2.0f;
                GRglowstatus = 0;
                GRglowalpha = 0;
            }
        }
        // Plaque indices are assumed to be 0 to 7; this loop and checkplaquelinks cover only those
        // eight slots.
        for (i = 0; i < 8; i++) {
            if (plaquestatus[i] == 1) {
                // Speed is travel divided by plaquetimeset, so every plaque crosses its full width
                // in plaquetimeset seconds. For example, a width of 200 with plaquetimeset 0.5
                // gives 400 units per second.
                fv = plaquexdist[i] / plaquetimeset;
                fv *= Time.deltaTime;
                plaquexloc[i] += fv;
                // Because a frame step can overshoot, the plaque is clamped to its resting x once
                // it passes it, and then becomes resting (status 3).
                if (plaquescreenside[i] == 0) { //0=left side, 1=right side.
                    if (plaquexloc[i] > leftedge + textureplaque[i].width / 2) {
                        plaquexloc[i] = leftedge + textureplaque[i].width / 2;
                        plaquestatus[i] = 3;
                    }
                }
                else {
                    if (plaquexloc[i] < rightedge - textureplaque[i].width / 2) {
                        plaquexloc[i] = rightedge - textureplaque[i].width / 2;
                        plaquestatus[i] = 3;
                    }
                }
            }
            else if (plaquestatus[i] == 2) {
                // Sliding out subtracts the same per-second travel, so a plaque moves back toward
                // its start side. It is clamped at the start x and marked 4.
                fv = plaquexdist[i] / plaquetimeset;
                fv *= Time.deltaTime;
                plaquexloc[i] -= fv;
                if (plaquescreenside[i] == 0) { //0=left side, 1=right side.
                    if (plaquexloc[i] < leftedge - textureplaque[i].width / 2) {
                        plaquexloc[i] = leftedge - textureplaque[i].width / 2;
                        plaquestatus[i] = 4;
                    }
                }
                else {
                    if (plaquexloc[i] > rightedge + textureplaque[i].width / 2) {
                        plaquexloc[i] = rightedge + textureplaque[i].width / 2;
                        plaquestatus[i] = 4;
                    }
                }
            }
            // Any plaque shown at least once stays positioned and active, including status 4,
            // where it sits just beyond the edge. Only status 0 plaques are skipped.
            if (plaquestatus[i] != 0) {
                convertscreentodisplayxy(plaquexloc[i], plaqueyloc[i], 1.0f);
                if (i == plaquestats) {
                    // The stats plaque uses statslayer instead of plaquelayer, and its contents
                    // are redrawn by drawplayerstats after it moves.
                    gobjPlaque[i].transform.position = new Vector3(convx, convy, statslayer);
                    drawplayerstats();
                }
                else if (i == plaquegameready) {
                    gobjPlaque[i].transform.position = new Vector3(convx, convy, plaquelayer);
                    // The glow's alpha also sets its scale, so it grows and shrinks along with its
                    // brightness.
                    gobjGRglow.transform.localScale = new Vector3(GRglowalpha, GRglowalpha, 0.0f);
                    // The glow is drawn at a fixed offset of (-30, -19) from the plaque centre and
                    // 0.1 off the plaque layer.
                    gobjGRglow.transform.position = new Vector3(convx - 30, convy - 19, plaquelayer-0.1f);
                    gobjGRglow.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, GRglowalpha);
                    gobjGRglow.SetActive(true);
                }
                else {
                    gobjPlaque[i].transform.position = new Vector3(convx, convy, plaquelayer);
                }
                gobjPlaque[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Handles a click on a plaque. It does nothing while networking and acts only on a button-up
    /// or release event whose point lies inside a resting plaque.
    /// </summary>
    private void checkplaquelinks(int mx, int my) {
        if (gamestate == gamestatenetworking) {
            return;
        }
        if (mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease) {
            for (int i = 0; i < 8; i++) {
                // Only resting plaques (status 3) respond, so a plaque that is still sliding in or
                // out cannot be triggered.
                if (plaquestatus[i] == 3) {
                    float qx1 = plaquexloc[i] - textureplaque[i].width / 2;
                    float qx2 = plaquexloc[i] + textureplaque[i].width / 2;
                    float qy1 = plaqueyloc[i] - textureplaque[i].height / 2;
                    float qy2 = plaqueyloc[i] + textureplaque[i].height / 2;
                    // The hit test uses strict inequalities against the plaque texture's bounds,
                    // so a point exactly on an edge misses.
                    if (mx > qx1 && mx < qx2 && my > qy1 && my < qy2) {
                        if (i == plaqueexit) {
                            //REPORT LOGOUT
                            if (logoutcount1 > 0 && logoutcount2 < 1) {
                                logoutcount2 += 1;
                                reportquit();
                            }
                            else {
                                processlogout();
                            }
                        }
                        else if (i == plaquefblogin) {
                            initFBadd();
                        }
                        else if (i == plaquefbinvite) {
                            FBrecommend();
                        }
                        else if (i == plaquevideo) {
                            InitVideoAd();
                        }
                        else if (i == plaquegameready) {
                            // The menu plaques are sent out before the ready games load; the stats
                            // plaque stays.
                            removeplaques();
                            loadgamesready();
                        }
                        else if (i == plaquesavegame) {
                            // The save plaque is slid out in the same step that the cat scroll-out
                            // and save transition start.
                            initcatscrollout();
                            removesavegame();
                            inittransitionsavegame();
                        }
                        // Resetting the event type consumes the click, so other code that reads
                        // mouseeventtype later will not act on it again. The stats plaque has no
                        // action but still consumes it.
                        mouseeventtype = 0; //clear click
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true if there are tokens, an active subscription or unlimited tokens, checked in
    /// that order. Otherwise it opens the tokens info dialog and returns false, which leaves the
    /// caller to stop.
    /// </summary>
    private bool checktokensavailable() {
        if (tokens > 0) {
            return true;
        }
        if (subscribed == true) {
            return true;
        }
        if (unlimitedtokens != 0) {
            return true;
        }
        initinfotokens();
        return false;
    }

    /// <summary>
    /// Same gate, except that a game whose turn count is above 1 passes without a token. A failure
    /// shows initinfotokens2 instead.
    /// </summary>
    private bool checktokensavailablechallenge(int gid) {
        if (gamelistTurnCount[gid] > 1) {
            return true;
        }
        if (tokens > 0) {
            return true;
        }
        if (subscribed == true) {
            return true;
        }
        if (unlimitedtokens != 0) {
            return true;
        }
        initinfotokens2();
        return false;
    }

    /// <summary>
    /// Lets a game through when its turn count is above 1, exactly 0, or it is a challenge. Only a
    /// non-challenge game at turn count 1 (or below 0) has to pass the token, subscription and
    /// unlimited checks; otherwise initinfotokens3 is shown.
    /// </summary>
    private bool checktokensavailableplaygame(int gid) {
        if (gamelistTurnCount[gid] > 1) {
            return true;
        }
        if (gamelistTurnCount[gid] == 0) {
            return true;
        }

        if (gamelistChallenge[gid] != 0) {
            return true;
        }
        if (tokens > 0) {
            return true;
        }
        if (subscribed == true) {
            return true;
        }
        if (unlimitedtokens != 0) {
            return true;
        }
        initinfotokens3();
        return false;
    }
}
