/*
 * Builds the store screen from frame slots. It clears existing frames, switches gamestate to the
 * store, then fills one slot per card through shared parallel arrays: status, start and final
 * position, drop timer, swing anchor, scale, alpha and frameaction. All of these are indexed by
 * the number getframeindex returns. Each card gets a sprite cut from a texture in textureframes
 * and a TextMesh label; priced cards also get a second TextMesh for the price. SALEactive swaps
 * the title sprite and the coin labels, while subscribed, noads and unlimitedtokens decide which
 * extra cards appear. Once every card is filled in, addclutter runs and then initframeswing.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.IO;
public partial class maingame : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Integer flags such as SALEactive, noads and unlimitedtokens are compared against this
    /// constant, while subscribed is tested as a bool.
    /// </summary>
    private const int FALSE = 0;

    /// <summary>
    /// Lays out every store card in one pass and returns nothing; the results live in the shared
    /// frame arrays and the scene objects. Cards sit in three columns around wxsize/2. Coin packs
    /// go at wxsize/2 - 500 (y 400, 575, 750, 925), the middle column at wxsize/2 (y 350, 525, 700)
    /// and the right column at wxsize/2 + 500 (y 350, 525, 700, 925). The title sits at y 175 and
    /// Done at y 950.
    /// </summary>
    private void initstoremenu()
    {
        // Runs before any slot is requested, so every store card is claimed after the removal
        // routine has run.
        initremoveframes();
        // The state switch happens first, before any card exists.
        gamestate = gamestatestore;
        // Every array write below uses this one index, so all the frame arrays and the three
        // GameObject arrays must hold at least as many entries as getframeindex can return.
        int findex = getframeindex();
        framestatus[findex] = 1;
        // Drop time and the running timer both start at framedroptimeset, and every card in this
        // method uses that same value.
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        // The title is horizontally centred on wxsize/2 with no random x shift, unlike the
        // purchase cards.
        framexloc[findex] = wxsize/2f;
        frameyloc[findex] = 175;
        // Random.Range with two ints excludes the upper bound, so the title drops between 0 and
        // 31 units lower than 175.
        frameyloc[findex] = frameyloc[findex] + UnityEngine.Random.Range(0, 32);
        // The title's stored z is framelayer - 20, but the transforms below still use framelayer
        // for z. So framezloc differs from card to card while the placed depth does not.
        framezloc[findex] = framelayer - 20;
        framexlocfinal[findex] = framexloc[findex];
        // The final y is the start y minus frameswinglength. For example, a start of 190 with a
        // swing length of 100 gives a final y of 90.
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        // The anchor y works out to final minus start, which is always -frameswinglength (90 - 190
        // = -100 in the example). It is therefore an offset, not a screen position.
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        // framexdist is always 0 here, because the final x and the anchor x both copy the start x.
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        // frameydist reduces to the start y: (190 - 100) - (-100) = 190. The same pattern repeats
        // for every card below, so each card's ydist equals its own start y.
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        // Every card starts at unit scale and full opacity; nothing in this method varies these.
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        frameaction[findex] = frameactiontitle;
        // Takes the layout coordinates at scale 1 and leaves its output in convx and convy, which
        // the next lines read. Nothing may change those fields between the call and the
        // positioning.
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        // The label shares the sprite's x and y but is offset 0.1 on z, so text and sprite do not
        // sit at the same depth.
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        // While a sale is active, the title frame uses the sale texture instead of the title
        // texture; the label text is the same either way.
        if (SALEactive == FALSE)
        {
            // A pivot of 0.5, 0.5 centres the sprite on its transform. The final Sprite.Create
            // argument of 1 is pixels per unit, so a 400-pixel-wide texture becomes 400 world
            // units wide.
            pv = new Vector2(.5f, .5f);
            // The rect spans the whole texture, so the sprite shows all of it.
            loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
            gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1);
        }
        else
        {
            pv = new Vector2(.5f, .5f);
            loc = new Rect(0, 0, textureframes[frametypesale].width, textureframes[frametypesale].height);
            gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypesale], loc, pv, 1);

        }

        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        // addframerotation is called for the title and every purchase card, but not for the Done
        // card at the end.
        addframerotation(findex);
        TextMesh tmc = gobjFramesText[findex].GetComponent<TextMesh>();
        // Both sizes are cast to int, which drops any fraction; an OBJfontsize of 3.7 becomes a
        // character size of 3.
        tmc.fontSize = (int)OBJbasefontsize;
        tmc.characterSize = (int)OBJfontsize;
        tmc.alignment = TextAlignment.Center;
        // The title uses only the first text object; its second text object is neither positioned
        // nor activated here.
        tmc.text = "Voodoo Store";
        // The sprite and label are activated only after position, sprite and text are set, so the
        // card first appears already configured.
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        //50 coins
        findex = getframeindex();
        // Coin packs form the left column, starting here with the 50-coin card.
        framestatus[findex] = 1;
        framexloc[findex] = wxsize / 2f - 500;
        // Adds a random x shift of 0 to 49 units, so the left-column cards land between wxsize/2 -
        // 500 and wxsize/2 - 451.
        framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
        frameyloc[findex] = 400;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        // The stored z steps up by card: +2 here, +4 for the 100-coin card and +6 for several
        // cards after it.
        framezloc[findex] = framelayer+2;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        // frameaction records which purchase this card stands for. The label and price strings are
        // display only and are not read back in this method.
        frameaction[findex] = frameactionpurchase50new;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        // Priced cards place a second TextMesh at the same spot to carry the price string.
        gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        addframerotation(findex);
        TextMesh tmc2 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc2.fontSize = (int)OBJbasefontsize;
        tmc2.characterSize = (int)OBJfontsize;
        tmc2.alignment = TextAlignment.Center;
        // During a sale the label shows the base amount plus a bonus of half as much (50+25). Only
        // the text changes here, and the price stays $ .99.
        if (SALEactive == FALSE)
        {
            // The leading spaces are part of the displayed string; with centred alignment they
            // shift the visible words to the right.
            tmc2.text = "     50 Coins";
        }
        else
        {
            tmc2.text = "     50+25 Coins";
        }
        TextMesh tmc3 = gobjFramesText2[findex].GetComponent<TextMesh>();
        tmc3.fontSize = (int)OBJbasefontsize;
        tmc3.characterSize = (int)OBJfontsize;
        tmc3.alignment = TextAlignment.Center;
        // The price is a fixed literal; nothing in this method ties it to the frameaction code or
        // to the sale flag.
        tmc3.text = "$ .99" ;
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        gobjFramesText2[findex].SetActive(true);
        //100 coins  1.99
        findex = getframeindex();
        framestatus[findex] = 1;
        framexloc[findex] = wxsize / 2f - 500;
        framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
        frameyloc[findex] = 575;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        // The stored z here is framelayer + 4, two above the 50-coin card.
        framezloc[findex] = framelayer + 4;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        frameaction[findex] = frameactionpurchase100new;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        addframerotation(findex);
        TextMesh tmc4 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc4.fontSize = (int)OBJbasefontsize;
        tmc4.characterSize = (int)OBJfontsize;
        tmc4.alignment = TextAlignment.Center;
        // The sale label adds half the base amount again: 100+50.
        if (SALEactive == FALSE)
        {
            tmc4.text = "    100 Coins";
        }
        else
        {
            tmc4.text = "       100+50 Coins";
        }
        TextMesh tmc5 = gobjFramesText2[findex].GetComponent<TextMesh>();
        tmc5.fontSize=(int)OBJbasefontsize;
        tmc5.characterSize=(int)OBJfontsize;
        tmc5.alignment = TextAlignment.Center;
        // The price text is unaffected by SALEactive, so the sale changes the coin label only.
        tmc5.text = "$1.99";
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        gobjFramesText2[findex].SetActive(true);
        //200 coins  2.99
        findex = getframeindex();
        framestatus[findex] = 1;
        framexloc[findex] = wxsize / 2f - 500;
        framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
        frameyloc[findex] = 750;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        // From here the stored z stays at framelayer + 6 for the 200, 800, 2000, remove-ads and
        // unlimited-token cards.
        framezloc[findex] = framelayer+6;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        frameaction[findex] = frameactionpurchase200new;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        addframerotation(findex);
        TextMesh tmc6 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc6.fontSize = (int)OBJbasefontsize;
        tmc6.characterSize = (int)OBJfontsize;
        tmc6.alignment = TextAlignment.Center;
        // During a sale this label reads 200+100.
        if (SALEactive == FALSE)
        {
            tmc6.text = "    200 Coins";
        }
        else
        {
            tmc6.text = "      200+100 Coins";
        }
        TextMesh tmc7 = gobjFramesText2[findex].GetComponent<TextMesh>();
        tmc7.fontSize = (int)OBJbasefontsize;
        tmc7.characterSize = (int)OBJfontsize;
        tmc7.alignment = TextAlignment.Center;
        tmc7.text = "$2.99";
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        gobjFramesText2[findex].SetActive(true);
        //800 coins 9.99
        findex = getframeindex();
        framestatus[findex] = 1;
        framexloc[findex] = wxsize / 2f - 500;
        framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
        frameyloc[findex] = 925;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        framezloc[findex] = framelayer+6;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        frameaction[findex] = frameactionpurchase800new;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        addframerotation(findex);
        TextMesh tmc8 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc8.fontSize = (int)OBJbasefontsize;
        tmc8.characterSize = (int)OBJfontsize;
        tmc8.alignment = TextAlignment.Center;
        if (SALEactive == FALSE)
        {
            tmc8.text = "    800 Coins";
        }
        else
        {
            // The sale label again adds half: 800+400.
            tmc8.text = "      800+400 Coins";
        }
        TextMesh tmc9 = gobjFramesText2[findex].GetComponent<TextMesh>();
        tmc9.fontSize = (int)OBJbasefontsize;
        tmc9.characterSize = (int)OBJfontsize;
        tmc9.alignment = TextAlignment.Center;
        tmc9.text = "$9.99";
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        gobjFramesText2[findex].SetActive(true);
        //2000 coins 19.99
        findex = getframeindex();
        framestatus[findex] = 1;
        // The middle column has no -500 offset, so with the random shift these cards land between
        // wxsize/2 and wxsize/2 + 49.
        framexloc[findex] = wxsize / 2f ;
        framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
        frameyloc[findex] = 350;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        framezloc[findex] = framelayer + 6;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        frameaction[findex] = frameactionpurchase2000new;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        addframerotation(findex);
        TextMesh tmc10 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc10.fontSize = (int)OBJbasefontsize;
        tmc10.characterSize = (int)OBJfontsize;
        tmc10.alignment = TextAlignment.Center;
        if (SALEactive == FALSE)
        {
            tmc10.text = "   2000 Coins";
        }
        else
        {
            // During a sale this label reads 2000+1000.
            tmc10.text = "      2000+1000 Coins";
        }
        TextMesh tmc11 = gobjFramesText2[findex].GetComponent<TextMesh>();
        tmc11.fontSize = (int)OBJbasefontsize;
        tmc11.characterSize = (int)OBJfontsize;
        tmc11.alignment = TextAlignment.Center;
        tmc11.text = "$19.99";
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        gobjFramesText2[findex].SetActive(true);
        //remove ads 4.99
        if(noads==FALSE && (!subscribed))
        {
            // The remove-ads card is built only when noads is FALSE and the player is not
            // subscribed. When it is skipped, the middle column keeps a gap at y 525, because the
            // other cards use fixed y values.
            findex = getframeindex();
            framestatus[findex] = 1;
            framexloc[findex] = wxsize / 2f ;
            framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
            frameyloc[findex] = 525;
            framedroptime[findex] = framedroptimeset;
            frametimer[findex] = framedroptimeset;
            framezloc[findex] = framelayer + 6;
            framexlocfinal[findex] = framexloc[findex];
            frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
            frameanchorxloc[findex] = framexloc[findex];
            frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
            framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
            frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
            framexscale[findex] = 1;
            frameyscale[findex] = 1;
            framealpha[findex] = 1;
            // This card's frameaction marks the remove-ads purchase rather than a coin amount.
            frameaction[findex] = frameactionpurchaseremoveads;
            convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
            gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
            gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
            gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
            pv = new Vector2(.5f, .5f);
            loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
            gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
            gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
            addframerotation(findex);
            TextMesh tmc12 = gobjFramesText[findex].GetComponent<TextMesh>();
            tmc12.fontSize = (int)OBJbasefontsize;
            tmc12.characterSize = (int)OBJfontsize;
            tmc12.alignment = TextAlignment.Center;
            tmc12.text = "    Remove Ads";
            TextMesh tmc13 = gobjFramesText2[findex].GetComponent<TextMesh>();
            tmc13.fontSize = (int)OBJbasefontsize;
            tmc13.characterSize = (int)OBJfontsize;
            tmc13.alignment = TextAlignment.Center;
            tmc13.text = "$4.99";
            gobjFrames[findex].SetActive(true);
            gobjFramesText[findex].SetActive(true);
            gobjFramesText2[findex].SetActive(true);
        }
        // The unlimited-tokens card has its own condition: not subscribed and unlimitedtokens
        // FALSE. It does not depend on noads, so it can appear while the remove-ads card is
        // hidden.
        if ((!subscribed) &&(unlimitedtokens==FALSE))
        {
            findex = getframeindex();
            framestatus[findex] = 1;
            framexloc[findex] = wxsize / 2f;
            framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
            frameyloc[findex] = 700;
            framedroptime[findex] = framedroptimeset;
            frametimer[findex] = framedroptimeset;
            framezloc[findex] = framelayer + 6;
            framexlocfinal[findex] = framexloc[findex];
            frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
            frameanchorxloc[findex] = framexloc[findex];
            frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
            framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
            frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
            framexscale[findex] = 1;
            frameyscale[findex] = 1;
            framealpha[findex] = 1;
            // It shares the $19.99 price with the 2000-coin pack but carries its own frameaction
            // code.
            frameaction[findex] = frameactionpurchasetokensunlimited;
            convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
            gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
            gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
            gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
            pv = new Vector2(.5f, .5f);
            loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
            gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
            gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
            addframerotation(findex);
            TextMesh tmc14 = gobjFramesText[findex].GetComponent<TextMesh>();
            tmc14.fontSize = (int)OBJbasefontsize;
            tmc14.characterSize = (int)OBJfontsize;
            tmc14.alignment = TextAlignment.Center;
            // The middle column's third card, at y 700, is directly below the remove-ads slot.
            tmc14.text = "    Unlimited Tokens";
            TextMesh tmc16 = gobjFramesText2[findex].GetComponent<TextMesh>();
            tmc16.fontSize = (int)OBJbasefontsize;
            tmc16.characterSize = (int)OBJfontsize;
            tmc16.alignment = TextAlignment.Center;
            tmc16.text = "$19.99";
            gobjFrames[findex].SetActive(true);
            gobjFramesText[findex].SetActive(true);
            gobjFramesText2[findex].SetActive(true);
        }
            // The same condition as the unlimited-tokens card gates the three token packs in the
            // right column. All four of these cards therefore appear or disappear together.
            if ((!subscribed) && (unlimitedtokens == FALSE))
            {
                // The 5-token pack heads the right column at y 350; findex is reused to hold each
                // fresh slot in turn.
                findex = getframeindex();
                framestatus[findex] = 1;
                // The right column is offset +500 from the centre, so with the random shift these
                // cards land between wxsize/2 + 500 and wxsize/2 + 549.
                framexloc[findex] = wxsize / 2f + 500;
                framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
                frameyloc[findex] = 350;
                framedroptime[findex] = framedroptimeset;
                frametimer[findex] = framedroptimeset;
                // Right-column cards store z at framelayer + 2, the same as the 50-coin card.
                framezloc[findex] = framelayer + 2;
                framexlocfinal[findex] = framexloc[findex];
                frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
                frameanchorxloc[findex] = framexloc[findex];
                frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
                framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
                frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
                framexscale[findex] = 1;
                frameyscale[findex] = 1;
                framealpha[findex] = 1;
                frameaction[findex] = frameactionpurchasetokens5;
                convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
                gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
                gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
                gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
                pv = new Vector2(.5f, .5f);
                loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
                gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
                gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
                addframerotation(findex);
                TextMesh tmc15 = gobjFramesText[findex].GetComponent<TextMesh>();
                tmc15.fontSize = (int)OBJbasefontsize;
                tmc15.characterSize = (int)OBJfontsize;
                tmc15.alignment = TextAlignment.Center;
                // Token cards use the same store1 texture as the coin packs; only the label, price
                // and frameaction differ.
                tmc15.text = "     5 Game Tokens";
                TextMesh tmc17 = gobjFramesText2[findex].GetComponent<TextMesh>();
                tmc17.fontSize = (int)OBJbasefontsize;
                tmc17.characterSize = (int)OBJfontsize;
                tmc17.alignment = TextAlignment.Center;
                tmc17.text = "$ .99";
                gobjFrames[findex].SetActive(true);
                gobjFramesText[findex].SetActive(true);
                gobjFramesText2[findex].SetActive(true);
                // The 25-token pack at y 525 claims a new slot.
                findex = getframeindex();
                framestatus[findex] = 1;
                framexloc[findex] = wxsize / 2f + 500;
                framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
                frameyloc[findex] = 525;
                framedroptime[findex] = framedroptimeset;
                frametimer[findex] = framedroptimeset;
                framezloc[findex] = framelayer + 2;
                framexlocfinal[findex] = framexloc[findex];
                frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
                frameanchorxloc[findex] = framexloc[findex];
                frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
                framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
                frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
                framexscale[findex] = 1;
                frameyscale[findex] = 1;
                framealpha[findex] = 1;
                // This card is tagged with the 25-token action code, distinct from the 5- and
                // 100-token codes.
                frameaction[findex] = frameactionpurchasetokens25;
                convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
                gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
                gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
                gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
                pv = new Vector2(.5f, .5f);
                loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
                gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
                gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
                addframerotation(findex);
                TextMesh tmc20 = gobjFramesText[findex].GetComponent<TextMesh>();
                tmc20.fontSize = (int)OBJbasefontsize;
                tmc20.characterSize = (int)OBJfontsize;
                tmc20.alignment = TextAlignment.Center;
                tmc20.text = "    25 Game Tokens";
                TextMesh tmc21 = gobjFramesText2[findex].GetComponent<TextMesh>();
                tmc21.fontSize = (int)OBJbasefontsize;
                tmc21.characterSize = (int)OBJfontsize;
                tmc21.alignment = TextAlignment.Center;
                tmc21.text = "$ 1.99";
                gobjFrames[findex].SetActive(true);
                gobjFramesText[findex].SetActive(true);
                gobjFramesText2[findex].SetActive(true);
                // The 100-token pack at y 700 is the last of the gated token cards.
                findex = getframeindex();
                framestatus[findex] = 1;
                framexloc[findex] = wxsize / 2f + 500;
                framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
                frameyloc[findex] = 700;
                framedroptime[findex] = framedroptimeset;
                frametimer[findex] = framedroptimeset;
                framezloc[findex] = framelayer + 2;
                framexlocfinal[findex] = framexloc[findex];
                frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
                frameanchorxloc[findex] = framexloc[findex];
                frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
                framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
                frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
                framexscale[findex] = 1;
                frameyscale[findex] = 1;
                framealpha[findex] = 1;
                // This card is tagged with the 100-token action code.
                frameaction[findex] = frameactionpurchasetokens100;
                convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
                gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
                gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
                gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
                pv = new Vector2(.5f, .5f);
                loc = new Rect(0, 0, textureframes[frametypestore1].width, textureframes[frametypestore1].height);
                gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore1], loc, pv, 1);
                gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
                addframerotation(findex);
                TextMesh tmc22 = gobjFramesText[findex].GetComponent<TextMesh>();
                tmc22.fontSize = (int)OBJbasefontsize;
                tmc22.characterSize = (int)OBJfontsize;
                tmc22.alignment = TextAlignment.Center;
                tmc22.text = "     100 Game Tokens";
                TextMesh tmc23 = gobjFramesText2[findex].GetComponent<TextMesh>();
                tmc23.fontSize = (int)OBJbasefontsize;
                tmc23.characterSize = (int)OBJfontsize;
                tmc23.alignment = TextAlignment.Center;
                tmc23.text = "$ 6.99";
                gobjFrames[findex].SetActive(true);
                gobjFramesText[findex].SetActive(true);
                gobjFramesText2[findex].SetActive(true);
        }
        // The game-code card is built whatever the flags say, so the right column always holds at
        // least this card at y 925.
        findex = getframeindex();
        framestatus[findex] = 1;
        framexloc[findex] = wxsize / 2f + 500;
        framexloc[findex] = framexloc[findex] + UnityEngine.Random.Range(0, 50);
        frameyloc[findex] = 925;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        framezloc[findex] = framelayer + 2;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        // This card's action is the code-entry command rather than a purchase.
        frameaction[findex] = frameactionsubmitcode;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        gobjFramesText2[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        // This is the only card drawn from the frametypestore2 texture.
        loc = new Rect(0, 0, textureframes[frametypestore2].width, textureframes[frametypestore2].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypestore2], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        addframerotation(findex);
        TextMesh tmc24 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc24.fontSize = (int)OBJbasefontsize;
        tmc24.characterSize = (int)OBJfontsize;
        tmc24.alignment = TextAlignment.Center;
        tmc24.text = "   Game Code";
        TextMesh tmc25 = gobjFramesText2[findex].GetComponent<TextMesh>();
        tmc25.fontSize = (int)OBJbasefontsize;
        tmc25.characterSize = (int)OBJfontsize;
        tmc25.alignment = TextAlignment.Center;
        // The second label is set to an empty string, so it is activated below but shows nothing.
        tmc25.text = string.Empty;
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        gobjFramesText2[findex].SetActive(true);
        //done
        findex = getframeindex();
        framestatus[findex] = 1;
        // It gets no random x shift, so its position is the same each time the store opens.
        framexloc[findex] = frameswinglength;
        frameyloc[findex] = 950;
        framedroptime[findex] = framedroptimeset;
        frametimer[findex] = framedroptimeset;
        // Its stored z of framelayer + 20 is the highest of any card in this method.
        framezloc[findex] = framelayer+20;
        framexlocfinal[findex] = framexloc[findex];
        frameylocfinal[findex] = frameyloc[findex] - frameswinglength;
        frameanchorxloc[findex] = framexloc[findex];
        frameanchoryloc[findex] = frameylocfinal[findex] - frameyloc[findex];
        framexdist[findex] = framexlocfinal[findex] - frameanchorxloc[findex];
        frameydist[findex] = frameylocfinal[findex] - frameanchoryloc[findex];
        framexscale[findex] = 1;
        frameyscale[findex] = 1;
        framealpha[findex] = 1;
        // Its action is the Done command, which is distinct from every purchase code above.
        frameaction[findex] = frameactionplaydone;
        convertscreentodisplayxy(framexloc[findex], frameyloc[findex], 1f);
        gobjFrames[findex].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[findex].transform.position = new Vector3(convx, convy, framelayer - .1f);
        pv = new Vector2(.5f, .5f);
        // It uses the frametypedone texture, which no other card here uses.
        loc = new Rect(0, 0, textureframes[frametypedone].width, textureframes[frametypedone].height);
        gobjFrames[findex].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv, 1);
        gobjFrames[findex].transform.localScale = new Vector3(1f, 1f, 0f);
        // Only the main label is set on this card. It has no price text, its second text object is
        // neither positioned nor activated, and no rotation is added.
        TextMesh tmc26 = gobjFramesText[findex].GetComponent<TextMesh>();
        tmc26.fontSize = (int)OBJbasefontsize;
        tmc26.characterSize = (int)OBJfontsize;
        tmc26.alignment = TextAlignment.Center;
        tmc26.text = "Done";
        gobjFrames[findex].SetActive(true);
        gobjFramesText[findex].SetActive(true);
        // addclutter runs only after every card has been configured and activated.
        addclutter();
        // initframeswing is called last, after every card's start, final, anchor and distance
        // values are filled in.
        initframeswing();
    }
}
