/*
 * Builds every sprite and text object the game later shows, in one guarded pass. Each texture is
 * loaded from Resources and wrapped in a Sprite by Sprite.Create at one pixel per world unit, and
 * each new GameObject is left inactive. Screen positions become display positions through
 * convertscreentodisplayxy, which writes its result into the shared fields convx and convy, so
 * each conversion must come right before the position that reads it. Depth comes from the z value,
 * taken from the layer fields. Helper calls finish some groups once their textures are loaded, and
 * alreadyinit makes every later call a no-op.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Creates all the hidden objects in one pass, which alreadyinit lets run only once.
    /// Resources.Load returns null for a missing asset, and the first .width read on that null
    /// throws NullReferenceException. That stops the pass before alreadyinit is set, so the next
    /// call starts again from the top and makes fresh objects for everything built before the
    /// failure.
    /// </summary>
    public void loadstockimages()
    {
        // The whole body is skipped once alreadyinit is true. The flag is set only after the
        // block, so it is never true while objects are still being built.
        if (!alreadyinit)
        {
            // Eight clutter textures fill slots 0 to 7. The trailing comments are labels for the
            // slots, not resource names. The index is the only link between a slot and its
            // picture, so reordering these lines changes which picture each slot holds.
            textureclutter[0] = Resources.Load<Texture2D>("menu_hanger_birdfeet"); //demonhand
            textureclutter[1] = Resources.Load<Texture2D>("menu_hanger_snake"); //snake
            textureclutter[2] = Resources.Load<Texture2D>("menu_hanger_skull"); //skull
            textureclutter[3] = Resources.Load<Texture2D>("menu_hanger_shrunkhead"); //shrunkenhead
            textureclutter[4] = Resources.Load<Texture2D>("menu_hanger_bones"); //bones
            textureclutter[5] = Resources.Load<Texture2D>("menu_hanger_doll"); //doll
            textureclutter[6] = Resources.Load<Texture2D>("menu_hanger_potion"); //potions
            textureclutter[7] = Resources.Load<Texture2D>("menu_hanger_jawbone"); //jawbone
            // Frame slots 0 to 5 all load the same board, and slots 6 to 22 each load their own.
            // These must be filled before the alert, info and frame objects below read
            // textureframes at frametypenetalert, frametypealert, frametypeinfo and 0. Those index
            // fields must therefore land in 0 to 22 or the read hits an empty slot.
            textureframes[0] = Resources.Load<Texture2D>("menu_hanger_board1"); //easy
            textureframes[1] = Resources.Load<Texture2D>("menu_hanger_board1"); //normal
            textureframes[2] = Resources.Load<Texture2D>("menu_hanger_board1"); //hard
            textureframes[3] = Resources.Load<Texture2D>("menu_hanger_board1"); //advanced
            textureframes[4] = Resources.Load<Texture2D>("menu_hanger_board1"); //expert
            textureframes[5] = Resources.Load<Texture2D>("menu_hanger_board1"); //ultra
            textureframes[6] = Resources.Load<Texture2D>("menu_hanger_board2"); //Recognition
            textureframes[7] = Resources.Load<Texture2D>("menu_hanger_board3"); //Culture
            textureframes[8] = Resources.Load<Texture2D>("menu_hanger_board4"); //Science
            textureframes[9] = Resources.Load<Texture2D>("menu_hanger_board5"); //Simply Trivia
            textureframes[10] = Resources.Load<Texture2D>("menu_hanger_board6"); //General Knowledge
            textureframes[11] = Resources.Load<Texture2D>("menu_hanger_board7"); //Challenger
            textureframes[12] = Resources.Load<Texture2D>("menu_hanger_board8"); //Random
            textureframes[13] = Resources.Load<Texture2D>("menu_hanger_board6b"); //General Knowledge - Youth
            textureframes[14] = Resources.Load<Texture2D>("menu_hanger_board6c"); //General Knowledge - Teen
            textureframes[15] = Resources.Load<Texture2D>("menu_hanger_board9"); //Quotatious
            textureframes[16] = Resources.Load<Texture2D>("menu_hanger_board10"); //TruOrFru
            textureframes[17] = Resources.Load<Texture2D>("menu_hanger_board11"); //Classic
            textureframes[18] = Resources.Load<Texture2D>("menu_hanger_board13"); //Horrors!
            textureframes[19] = Resources.Load<Texture2D>("menu_hanger_board14"); //TBD!
            textureframes[20] = Resources.Load<Texture2D>("menu_hanger_fb"); //Friends
            textureframes[21] = Resources.Load<Texture2D>("menu_hanger_board9b"); //FG Quest
            textureframes[22] = Resources.Load<Texture2D>("menu_hanger_board4_sale"); //FG Science
            // player1doll and player2doll start at 0 and 1. These are the same indices used on the
            // next two lines to load texturedolls from texturedollnames. gobjDolls further down
            // builds its two sprites from exactly these two textures.
            player1doll = 0;
            player2doll = 1;
            texturedolls[0] = Resources.Load<Texture2D>(texturedollnames[0]);
            texturedolls[1] = Resources.Load<Texture2D>(texturedollnames[1]);
            // Nine pin slots, 0 to 8, where slot 8 loads the same picture as slot 3. Code indexing
            // texturepins must stay inside 0 to 8.
            texturepins[0] = Resources.Load<Texture2D>("pin_01");
            texturepins[1] = Resources.Load<Texture2D>("pin_02");
            texturepins[2] = Resources.Load<Texture2D>("pin_03");
            texturepins[3] = Resources.Load<Texture2D>("pin_04");
            texturepins[4] = Resources.Load<Texture2D>("pin_05");
            texturepins[5] = Resources.Load<Texture2D>("pin_06");
            texturepins[6] = Resources.Load<Texture2D>("pin_07");
            texturepins[7] = Resources.Load<Texture2D>("pin_08");
            texturepins[8] = Resources.Load<Texture2D>("pin_04");
            // The network alert panel shows the pattern most sprite objects below repeat. A bare
            // GameObject gets a SpriteRenderer holding an empty placeholder Sprite, which
            // Sprite.Create then replaces. Pivot (0.5, 0.5) puts the object's position at the
            // texture's centre. At 1 pixel per unit, a 400-pixel-wide texture is 400 world units
            // wide before scaling.
            gobjNetAlert = new GameObject();
            gobjNetAlert.name = "Alert"; gobjNetAlert.AddComponent<SpriteRenderer>(); gobjNetAlert.GetComponent<SpriteRenderer>().sprite = new Sprite();
            Vector2 SpritePivot = new Vector2(0.5f, 0.5f);
            // The rect covers the whole frame texture, from (0, 0) to its full width and height,
            // so the sprite shows the entire image with no cropping.
            Rect SpriteRect = new Rect(0, 0, textureframes[frametypenetalert].width, textureframes[frametypenetalert].height);
            gobjNetAlert.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypenetalert], SpriteRect, SpritePivot, 1f);
            // Converts screen point (0, 0), passing 1f as the third argument. The result lands in
            // convx and convy rather than being returned, so the next line must read them before
            // any other conversion overwrites them.
            convertscreentodisplayxy(0, 0, 1f);
            gobjNetAlert.transform.position = new Vector3(convx, convy, netalertlayer);
            // The z scale of 0 only flattens the flat sprite along depth. Visible size comes from
            // the x and y factors, which are 1 here, so the panel shows at the texture's pixel
            // size.
            gobjNetAlert.transform.localScale = new Vector3(1f, 1f, 0f);
            // Left inactive, like every object made in this method. Nothing created here draws
            // until SetActive(true) is called on it.
            gobjNetAlert.SetActive(false);
            // Title text for the network alert is a TextMesh drawn by a MeshRenderer and centred
            // on its position by MiddleCenter. It uses basefont together with basefont.material so
            // the glyph atlas matches the font. No text, position or scale is set here.
            gobjNetAlertTitleText = new GameObject();
            gobjNetAlertTitleText.name = "Alert Title"; gobjNetAlertTitleText.AddComponent<MeshRenderer>(); gobjNetAlertTitleText.AddComponent<TextMesh>();
            gobjNetAlertTitleText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjNetAlertTitleText.GetComponent<TextMesh>().font = basefont; gobjNetAlertTitleText.GetComponent<Renderer>().material = basefont.material;
            gobjNetAlertTitleText.SetActive(false);
            gobjNetAlertMessageText = new GameObject();
            gobjNetAlertMessageText.name = "Alert Message"; gobjNetAlertMessageText.AddComponent<MeshRenderer>(); gobjNetAlertMessageText.AddComponent<TextMesh>();
            gobjNetAlertMessageText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjNetAlertMessageText.GetComponent<TextMesh>().font = basefont; gobjNetAlertMessageText.GetComponent<Renderer>().material = basefont.material;
            gobjNetAlertMessageText.SetActive(false);
            // One texture, button_blank2, is shared by all eight network alert buttons. Its width
            // and height size every button sprite made in the loop.
            texturealertbutton = Resources.Load<Texture2D>("button_blank2");
            // Builds eight button sprites and eight labels, where index n of gobjNetAlertButton
            // pairs with index n of gobjNetAlertButtonText. The buttons get no position here, so
            // they stay at the default origin until placed.
            for (int loop = 0; loop < 8; loop++)
            {
                gobjNetAlertButton[loop] = new GameObject();
                gobjNetAlertButton[loop].name = "Alert Button"; gobjNetAlertButton[loop].AddComponent<SpriteRenderer>(); gobjNetAlertButton[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(0.5f, 0.5f);
                SpriteRect = new Rect(0, 0, texturealertbutton.width, texturealertbutton.height);
                gobjNetAlertButton[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturealertbutton, SpriteRect, SpritePivot, 1f);
                gobjNetAlertButton[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjNetAlertButton[loop].SetActive(false);
                gobjNetAlertButtonText[loop] = new GameObject();
                gobjNetAlertButtonText[loop].name = "Alert Button Text"; gobjNetAlertButtonText[loop].AddComponent<MeshRenderer>(); gobjNetAlertButtonText[loop].AddComponent<TextMesh>();
                gobjNetAlertButtonText[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjNetAlertButtonText[loop].GetComponent<TextMesh>().font = basefont; gobjNetAlertButtonText[loop].GetComponent<Renderer>().material = basefont.material;
                gobjNetAlertButtonText[loop].SetActive(false);
            }

            // The general alert panel is built like the network alert but uses frametypealert and
            // alertlayer. It gets one button label instead of a row of buttons.
            gobjAlert = new GameObject();
            gobjAlert.name = "Alert"; gobjAlert.AddComponent<SpriteRenderer>(); gobjAlert.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0.5f, 0.5f);
            SpriteRect = new Rect(0, 0, textureframes[frametypealert].width, textureframes[frametypealert].height);
            gobjAlert.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypealert], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjAlert.transform.position = new Vector3(convx, convy, alertlayer);
            gobjAlert.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjAlert.SetActive(false);
            gobjAlertTitleText = new GameObject();
            gobjAlertTitleText.name = "Alert Title"; gobjAlertTitleText.AddComponent<MeshRenderer>(); gobjAlertTitleText.AddComponent<TextMesh>();
            gobjAlertTitleText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjAlertTitleText.GetComponent<TextMesh>().font = basefont; gobjAlertTitleText.GetComponent<Renderer>().material = basefont.material;
            gobjAlertTitleText.SetActive(false);
            gobjAlertMessageText = new GameObject();
            gobjAlertMessageText.name = "Alert Message"; gobjAlertMessageText.AddComponent<MeshRenderer>(); gobjAlertMessageText.AddComponent<TextMesh>();
            gobjAlertMessageText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjAlertMessageText.GetComponent<TextMesh>().font = basefont; gobjAlertMessageText.GetComponent<Renderer>().material = basefont.material;
            gobjAlertMessageText.SetActive(false);
            // The general alert's single button label. It is set up like the other alert texts,
            // centred and in basefont, with no sprite made for a button behind it.
            gobjAlertButtonText = new GameObject();
            gobjAlertButtonText.name = "Alert Message"; gobjAlertButtonText.AddComponent<MeshRenderer>(); gobjAlertButtonText.AddComponent<TextMesh>();
            gobjAlertButtonText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjAlertButtonText.GetComponent<TextMesh>().font = basefont; gobjAlertButtonText.GetComponent<Renderer>().material = basefont.material;
            gobjAlertButtonText.SetActive(false);

            // The promo panel and its two buttons are all centre-pivot sprites placed at the
            // converted point for screen (0, 0).
            texturepromo = Resources.Load<Texture2D>("Tarot_sell");
            gobjPromo = new GameObject();
            gobjPromo.name = "Promo"; gobjPromo.AddComponent<SpriteRenderer>(); gobjPromo.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0.5f, 0.5f);
            SpriteRect = new Rect(0, 0, texturepromo.width, texturepromo.height);
            gobjPromo.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepromo, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjPromo.transform.position = new Vector3(convx, convy, promolayer);
            gobjPromo.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjPromo.SetActive(false);
            // Button 0 loads button_done2 and button 1 loads button_store2, each sized from its
            // own texture. Both are placed at promolayer - .1f, a z a tenth of a unit from the
            // panel's, so the renderer sorts them apart from the panel behind them.
            texturepromobutton[0] = Resources.Load<Texture2D>("button_done2");
            texturepromobutton[1] = Resources.Load<Texture2D>("button_store2");
            gobjPromoButton[0] = new GameObject();
            gobjPromoButton[0].name = "Promo Button"; gobjPromoButton[0].AddComponent<SpriteRenderer>(); gobjPromoButton[0].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0.5f, 0.5f);
            SpriteRect = new Rect(0, 0, texturepromobutton[0].width, texturepromobutton[0].height);
            gobjPromoButton[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepromobutton[0], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjPromoButton[0].transform.position = new Vector3(convx, convy, promolayer - .1f);
            gobjPromoButton[0].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjPromoButton[0].SetActive(false);
            gobjPromoButton[1] = new GameObject();
            gobjPromoButton[1].name = "Promo Button"; gobjPromoButton[1].AddComponent<SpriteRenderer>(); gobjPromoButton[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0.5f, 0.5f);
            SpriteRect = new Rect(0, 0, texturepromobutton[1].width, texturepromobutton[1].height);
            gobjPromoButton[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepromobutton[1], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjPromoButton[1].transform.position = new Vector3(convx, convy, promolayer - .1f);
            gobjPromoButton[1].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjPromoButton[1].SetActive(false);

            // The player name label is scaled to 2.25 in x and y and tinted a dark brown.
            // Renderer.material returns a per-renderer copy of the material, so the tint affects
            // only this object and not basefont.material or the other text objects.
            gobjPlayerNameText = new GameObject();
            gobjPlayerNameText.name = "Player Name Text"; gobjPlayerNameText.AddComponent<MeshRenderer>(); gobjPlayerNameText.AddComponent<TextMesh>();
            gobjPlayerNameText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjPlayerNameText.GetComponent<TextMesh>().font = basefont; gobjPlayerNameText.GetComponent<Renderer>().material = basefont.material;
            gobjPlayerNameText.transform.localScale = new Vector3(2.25f, 2.25f, 0f); gobjPlayerNameText.GetComponent<Renderer>().material.color = new Color(.32f, .261f, .132f, 1f);
            // The rotation is reset to identity, then turned 60 degrees about x and 5 about z. The
            // x tilt foreshortens the text and the z turn slants it slightly.
            gobjPlayerNameText.transform.localRotation = Quaternion.identity; gobjPlayerNameText.transform.Rotate(60f, 0, 5f);
            gobjPlayerNameText.SetActive(false);
            // The splash text uses the plain centred basefont setup, with no tint, scale or
            // rotation.
            gobjSplashText = new GameObject();
            gobjSplashText.name = "Splash Text"; gobjSplashText.AddComponent<MeshRenderer>(); gobjSplashText.AddComponent<TextMesh>();
            gobjSplashText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjSplashText.GetComponent<TextMesh>().font = basefont; gobjSplashText.GetComponent<Renderer>().material = basefont.material;
            gobjSplashText.SetActive(false);
            // Two win and lose labels, at index 0 and 1, use ALTfont instead of basefont. The font
            // and its material come from the same font object, which TextMesh needs for the glyphs
            // to render from the right atlas.
            for (int loop = 0; loop < 2; loop++)
            {
                gobjWinLoseText[loop] = new GameObject();
                gobjWinLoseText[loop].name = "Win / Lose Message"; gobjWinLoseText[loop].AddComponent<MeshRenderer>(); gobjWinLoseText[loop].AddComponent<TextMesh>();
                gobjWinLoseText[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjWinLoseText[loop].GetComponent<TextMesh>().font = ALTfont; gobjWinLoseText[loop].GetComponent<Renderer>().material = ALTfont.material;
                gobjWinLoseText[loop].SetActive(false);
            }
            // The info panel takes its frame from frametypeinfo. It sits at alertlayer, the same
            // depth as the general alert panel, with its own title and message text.
            gobjInfo = new GameObject();
            gobjInfo.name = "Info"; gobjInfo.AddComponent<SpriteRenderer>(); gobjInfo.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0.5f, 0.5f);
            SpriteRect = new Rect(0, 0, textureframes[frametypeinfo].width, textureframes[frametypeinfo].height);
            gobjInfo.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeinfo], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjInfo.transform.position = new Vector3(convx, convy, alertlayer);
            gobjInfo.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjInfo.SetActive(false);
            gobjInfoTitleText = new GameObject();
            gobjInfoTitleText.name = "Info Title"; gobjInfoTitleText.AddComponent<MeshRenderer>(); gobjInfoTitleText.AddComponent<TextMesh>();
            gobjInfoTitleText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjInfoTitleText.GetComponent<TextMesh>().font = basefont; gobjInfoTitleText.GetComponent<Renderer>().material = basefont.material;
            gobjInfoTitleText.SetActive(false);
            gobjInfoMessageText = new GameObject();
            gobjInfoMessageText.name = "Info Message"; gobjInfoMessageText.AddComponent<MeshRenderer>(); gobjInfoMessageText.AddComponent<TextMesh>();
            gobjInfoMessageText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjInfoMessageText.GetComponent<TextMesh>().font = basefont; gobjInfoMessageText.GetComponent<Renderer>().material = basefont.material;
            gobjInfoMessageText.SetActive(false);

            // Both answer-box slots load the same texture. The loop still builds each row's two
            // box sprites from separate slots, 0 and 1.
            textureabox[0] = Resources.Load<Texture2D>("drawer_answer_baseglowline");
            textureabox[1] = Resources.Load<Texture2D>("drawer_answer_baseglowline");
            // Builds five answer rows, each with two box sprites (gobjAnswerButton[0, n] and [1,
            // n]) and one text object. Pivot (0, 1) anchors each box at its top-left corner, so
            // any position given to it marks that corner rather than the centre.
            for (int loop = 0; loop < 5; loop++)
            {
                gobjAnswerButton[0, loop] = new GameObject();
                // Box names carry the row number, so row 2 is named Answer Button 2. Both boxes in
                // a row share that name.
                gobjAnswerButton[0, loop].name = "Answer Button " + loop; gobjAnswerButton[0, loop].AddComponent<SpriteRenderer>(); gobjAnswerButton[0, loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.0f, 1f);
                SpriteRect = new Rect(0, 0, textureabox[0].width, textureabox[0].height);
                gobjAnswerButton[0, loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureabox[0], SpriteRect, SpritePivot, 1f);
                convertscreentodisplayxy(0, 0, 1f);
                gobjAnswerButton[0, loop].transform.position = new Vector3(convx, convy, answerlayer);
                gobjAnswerButton[0, loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjAnswerButton[0, loop].SetActive(false);
                gobjAnswerButton[1, loop] = new GameObject();
                gobjAnswerButton[1, loop].name = "Answer Button " + loop; gobjAnswerButton[1, loop].AddComponent<SpriteRenderer>(); gobjAnswerButton[1, loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.0f, 1f);
                SpriteRect = new Rect(0, 0, textureabox[1].width, textureabox[1].height);
                gobjAnswerButton[1, loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureabox[1], SpriteRect, SpritePivot, 1f);
                convertscreentodisplayxy(0, 0, 1f);
                gobjAnswerButton[1, loop].transform.position = new Vector3(convx, convy, answerlayer);
                gobjAnswerButton[1, loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjAnswerButton[1, loop].SetActive(false);
                // The answer text gets a font and material but no anchor and no name. It therefore
                // keeps TextMesh's default UpperLeft anchor, unlike the centred texts around it.
                gobjAnswerButtonText[loop] = new GameObject();
                gobjAnswerButtonText[loop].AddComponent<MeshRenderer>(); gobjAnswerButtonText[loop].AddComponent<TextMesh>();
                gobjAnswerButtonText[loop].GetComponent<TextMesh>().font = basefont; gobjAnswerButtonText[loop].GetComponent<Renderer>().material = basefont.material;
                gobjAnswerButtonText[loop].SetActive(false);
            }
            // The shadow sprite uses pivot (0.5, 1), so its position marks the middle of its top
            // edge.
            textureshadow = Resources.Load<Texture2D>("menu_hanger_clutter");
            gobjShadow = new GameObject();
            gobjShadow.name = "Shadow"; gobjShadow.AddComponent<SpriteRenderer>(); gobjShadow.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, 1f);
            SpriteRect = new Rect(0, 0, textureshadow.width, textureshadow.height);
            gobjShadow.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureshadow, SpriteRect, SpritePivot, 1f);
            // Converting (wxsize / 2, 0) puts that top-centre pivot at the horizontal middle of
            // the screen's y = 0 row; for a wxsize of 1920 the screen x is 960. Its z of bglayer -
            // .1f keeps it just off the background's depth.
            convertscreentodisplayxy((wxsize / 2), 0, 1f);
            gobjShadow.transform.position = new Vector3(convx, convy, bglayer - .1f);
            gobjShadow.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjShadow.SetActive(false);

            // Four stats lines share the same setup but use the MiddleLeft anchor. Each line
            // therefore starts at its position instead of centring on it, so lines given the same
            // x line up on the left.
            gobjStatsText1 = new GameObject();
            gobjStatsText1.name = "Stats Text"; gobjStatsText1.AddComponent<MeshRenderer>(); gobjStatsText1.AddComponent<TextMesh>();
            gobjStatsText1.GetComponent<TextMesh>().anchor = TextAnchor.MiddleLeft; gobjStatsText1.GetComponent<TextMesh>().font = basefont; gobjStatsText1.GetComponent<Renderer>().material = basefont.material;
            gobjStatsText1.SetActive(false);
            gobjStatsText2 = new GameObject();
            gobjStatsText2.name = "Stats Text"; gobjStatsText2.AddComponent<MeshRenderer>(); gobjStatsText2.AddComponent<TextMesh>();
            gobjStatsText2.GetComponent<TextMesh>().anchor = TextAnchor.MiddleLeft; gobjStatsText2.GetComponent<TextMesh>().font = basefont; gobjStatsText2.GetComponent<Renderer>().material = basefont.material;
            gobjStatsText2.SetActive(false);
            gobjStatsText3 = new GameObject();
            gobjStatsText3.name = "Stats Text"; gobjStatsText3.AddComponent<MeshRenderer>(); gobjStatsText3.AddComponent<TextMesh>();
            gobjStatsText3.GetComponent<TextMesh>().anchor = TextAnchor.MiddleLeft; gobjStatsText3.GetComponent<TextMesh>().font = basefont; gobjStatsText3.GetComponent<Renderer>().material = basefont.material;
            gobjStatsText3.SetActive(false);
            gobjStatsText4 = new GameObject();
            gobjStatsText4.name = "Stats Text"; gobjStatsText4.AddComponent<MeshRenderer>(); gobjStatsText4.AddComponent<TextMesh>();
            gobjStatsText4.GetComponent<TextMesh>().anchor = TextAnchor.MiddleLeft; gobjStatsText4.GetComponent<TextMesh>().font = basefont; gobjStatsText4.GetComponent<Renderer>().material = basefont.material;
            gobjStatsText4.SetActive(false);
            // Eight bonus graphics fill slots 0 to 7: three timer changes, then coins, then a
            // token. Slots 5 and 6 load the same coin picture.
            texturebonusdigits[0] = Resources.Load<Texture2D>("timer_digit_minus1");
            texturebonusdigits[1] = Resources.Load<Texture2D>("timer_digit_minus5");
            texturebonusdigits[2] = Resources.Load<Texture2D>("timer_digit_plus5");
            texturebonusdigits[3] = Resources.Load<Texture2D>("coin_1");
            texturebonusdigits[4] = Resources.Load<Texture2D>("coin_5");
            texturebonusdigits[5] = Resources.Load<Texture2D>("coin_10");
            texturebonusdigits[6] = Resources.Load<Texture2D>("coin_10");
            texturebonusdigits[7] = Resources.Load<Texture2D>("token_1");
            // Timer digits are indexed by their value, so texturetimerdigits[d] holds the picture
            // named for digit d, for d from 0 to 9.
            texturetimerdigits[0] = Resources.Load<Texture2D>("timer_digit_0");
            texturetimerdigits[1] = Resources.Load<Texture2D>("timer_digit_1");
            texturetimerdigits[2] = Resources.Load<Texture2D>("timer_digit_2");
            texturetimerdigits[3] = Resources.Load<Texture2D>("timer_digit_3");
            texturetimerdigits[4] = Resources.Load<Texture2D>("timer_digit_4");
            texturetimerdigits[5] = Resources.Load<Texture2D>("timer_digit_5");
            texturetimerdigits[6] = Resources.Load<Texture2D>("timer_digit_6");
            texturetimerdigits[7] = Resources.Load<Texture2D>("timer_digit_7");
            texturetimerdigits[8] = Resources.Load<Texture2D>("timer_digit_8");
            texturetimerdigits[9] = Resources.Load<Texture2D>("timer_digit_9");
            // Two timer digit objects get only the empty placeholder sprite and sit at timerlayer.
            // Their x and y come from whatever convx and convy hold at this point.
            gobjTimerDigit[0] = new GameObject();
            gobjTimerDigit[0].name = "Timer"; gobjTimerDigit[0].AddComponent<SpriteRenderer>(); gobjTimerDigit[0].GetComponent<SpriteRenderer>().sprite = new Sprite();
            gobjTimerDigit[0].transform.position = new Vector3(convx, convy, timerlayer);
            gobjTimerDigit[0].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjTimerDigit[0].SetActive(false);
            gobjTimerDigit[1] = new GameObject();
            gobjTimerDigit[1].name = "Timer Digit"; gobjTimerDigit[1].AddComponent<SpriteRenderer>(); gobjTimerDigit[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
            gobjTimerDigit[1].transform.position = new Vector3(convx, convy, timerlayer);
            gobjTimerDigit[1].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjTimerDigit[1].SetActive(false);
            // The win and lose banners are both centre-pivot sprites at the converted (0, 0) point
            // on bglayer. Each is built from its own texture.
            texturewinbanner = Resources.Load<Texture2D>("endgame_win");
            gobjWinBanner = new GameObject();
            gobjWinBanner.name = "Win Banner"; gobjWinBanner.AddComponent<SpriteRenderer>(); gobjWinBanner.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturewinbanner.width, texturewinbanner.height);
            gobjWinBanner.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturewinbanner, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjWinBanner.transform.position = new Vector3(convx, convy, bglayer);
            gobjWinBanner.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjWinBanner.SetActive(false);
            texturelosebanner = Resources.Load<Texture2D>("endgame_lose");
            gobjLoseBanner = new GameObject();
            gobjLoseBanner.name = "Lose Banner"; gobjLoseBanner.AddComponent<SpriteRenderer>(); gobjLoseBanner.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturelosebanner.width, texturelosebanner.height);
            gobjLoseBanner.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturelosebanner, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjLoseBanner.transform.position = new Vector3(convx, convy, bglayer);
            gobjLoseBanner.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjLoseBanner.SetActive(false);
            // Per-player buff slots, for index 0 and 1, get three objects each: a board at [loop,
            // 0], an icon at [loop, 1] and a digit at [loop, 2]. buffsicon and buffsdigit start at
            // 99 for both players.
            for (int loop = 0; loop < 2; loop++)
            {
                buffsicon[loop] = 99;
                buffsdigit[loop] = 99;
                // Each player's board loads bonusboard into its own texturebuffs entry. That
                // entry's size then drives both the sprite rect and the layout maths below.
                texturebuffs[loop, 0] = Resources.Load<Texture2D>("bonusboard");
                gobjBuffs[loop, 0] = new GameObject();
                gobjBuffs[loop, 0].name = "Buff"; gobjBuffs[loop, 0].AddComponent<SpriteRenderer>(); gobjBuffs[loop, 0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturebuffs[loop, 0].width, texturebuffs[loop, 0].height);
                gobjBuffs[loop, 0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebuffs[loop, 0], SpriteRect, SpritePivot, 1f);
                // The boards sit side by side. Player 0 is at x 550 and player 1 at 550 plus one
                // board width, so a 180-pixel board gives 730. The y is half the board height
                // using integer division of the texture's int height, so a 75-pixel board gives
                // 37.
                buffsxloc[loop] = 550 + (texturebuffs[loop, 0].width * loop);
                buffsyloc[loop] = texturebuffs[loop, 0].height / 2;
                convertscreentodisplayxy(buffsxloc[loop], buffsyloc[loop], 1f);
                gobjBuffs[loop, 0].transform.position = new Vector3(convx, convy, buffslayer);
                gobjBuffs[loop, 0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjBuffs[loop, 0].SetActive(false);
                // The icon object has only a placeholder sprite. It is converted from a point 20
                // less than the board's y, at buffslayer - 1f, one full z unit off the board.
                gobjBuffs[loop, 1] = new GameObject();
                gobjBuffs[loop, 1].name = "Buff icon"; gobjBuffs[loop, 1].AddComponent<SpriteRenderer>(); gobjBuffs[loop, 1].GetComponent<SpriteRenderer>().sprite = new Sprite();
                convertscreentodisplayxy(buffsxloc[loop], buffsyloc[loop] - 20, 1f);
                gobjBuffs[loop, 1].transform.position = new Vector3(convx, convy, buffslayer - 1f);
                gobjBuffs[loop, 1].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjBuffs[loop, 1].SetActive(false);
                // The digit object is converted from a point 36 more than the board's y, at the
                // same buffslayer - 1f depth as the icon. It also starts with only a placeholder
                // sprite.
                gobjBuffs[loop, 2] = new GameObject();
                gobjBuffs[loop, 2].name = "Buff digit"; gobjBuffs[loop, 2].AddComponent<SpriteRenderer>(); gobjBuffs[loop, 2].GetComponent<SpriteRenderer>().sprite = new Sprite();
                convertscreentodisplayxy(buffsxloc[loop], buffsyloc[loop] + 36, 1f);
                gobjBuffs[loop, 2].transform.position = new Vector3(convx, convy, buffslayer - 1f);
                gobjBuffs[loop, 2].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjBuffs[loop, 2].SetActive(false);
            }
            // The left name plate is a centre-pivot sprite at (nameplate0xloc, nameplate0yloc),
            // scaled uniformly by nameplatescale in x and y.
            texturenameplate[0] = Resources.Load<Texture2D>("nameplate_left");
            gobjNamePlate[0] = new GameObject();
            gobjNamePlate[0].name = "Name Plate"; gobjNamePlate[0].AddComponent<SpriteRenderer>(); gobjNamePlate[0].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturenameplate[0].width, texturenameplate[0].height);
            gobjNamePlate[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturenameplate[0], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(nameplate0xloc, nameplate0yloc, 1f);
            gobjNamePlate[0].transform.position = new Vector3(convx, convy, nameplatelayer);
            gobjNamePlate[0].transform.localScale = new Vector3(nameplatescale, nameplatescale, 0f);
            gobjNamePlate[0].SetActive(false);
            gobjNamePlateText[0] = new GameObject();
            gobjNamePlateText[0].name = "Name Plate Text"; gobjNamePlateText[0].AddComponent<MeshRenderer>(); gobjNamePlateText[0].AddComponent<TextMesh>();
            gobjNamePlateText[0].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjNamePlateText[0].GetComponent<TextMesh>().font = basefont; gobjNamePlateText[0].GetComponent<Renderer>().material = basefont.material;
            // The label is converted from a point 30 to the right of the plate's x. It is then
            // raised by 10 after conversion through convy + 10, so that 10 is in display units,
            // not screen units. It sits at nameplatelayer - .1f.
            convertscreentodisplayxy(nameplate0xloc + 30, nameplate0yloc, 1f);
            gobjNamePlateText[0].transform.position = new Vector3(convx, convy + 10, nameplatelayer - .1f);
            // The label is tinted the same dark brown as the player name text, on this renderer's
            // own material copy.
            gobjNamePlateText[0].GetComponent<Renderer>().material.color = new Color(.32f, .261f, .132f, 1f);
            // The label is reset to identity, then tilted 60 degrees about x and turned -2 about
            // z. Its scale comes from nameplatetextscaletext.
            gobjNamePlateText[0].transform.localRotation = Quaternion.identity; gobjNamePlateText[0].transform.Rotate(60f, 0, -2f);
            gobjNamePlateText[0].transform.localScale = new Vector3(nameplatetextscaletext, nameplatetextscaletext, 0f);
            gobjNamePlateText[0].SetActive(false);
            // The right plate mirrors the left. Its label is converted from 30 to the left of
            // nameplate1xloc and turned 3 degrees about z instead of -2.
            texturenameplate[1] = Resources.Load<Texture2D>("nameplate_right");
            gobjNamePlate[1] = new GameObject();
            gobjNamePlate[1].name = "Name Plate"; gobjNamePlate[1].AddComponent<SpriteRenderer>(); gobjNamePlate[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturenameplate[1].width, texturenameplate[1].height);
            gobjNamePlate[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturenameplate[1], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(nameplate1xloc, nameplate1yloc, 1f);
            gobjNamePlate[1].transform.position = new Vector3(convx, convy, nameplatelayer);
            gobjNamePlate[1].transform.localScale = new Vector3(nameplatescale, nameplatescale, 0f);
            gobjNamePlate[1].SetActive(false);
            gobjNamePlateText[1] = new GameObject();
            gobjNamePlateText[1].name = "Name Plate Text"; gobjNamePlateText[1].AddComponent<MeshRenderer>(); gobjNamePlateText[1].AddComponent<TextMesh>();
            gobjNamePlateText[1].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjNamePlateText[1].GetComponent<TextMesh>().font = basefont; gobjNamePlateText[1].GetComponent<Renderer>().material = basefont.material;
            convertscreentodisplayxy(nameplate1xloc - 30, nameplate1yloc, 1f);
            gobjNamePlateText[1].transform.position = new Vector3(convx, convy + 10, nameplatelayer - .1f);
            gobjNamePlateText[1].GetComponent<Renderer>().material.color = new Color(.32f, .261f, .132f, 1f);
            gobjNamePlateText[1].transform.localRotation = Quaternion.identity; gobjNamePlateText[1].transform.Rotate(60f, 0, 3f);
            gobjNamePlateText[1].transform.localScale = new Vector3(nameplatetextscaletext, nameplatetextscaletext, 0f);
            gobjNamePlateText[1].SetActive(false);

            // The main background is centred on the middle of the screen, (wxsize / 2, wysize /
            // 2); for a 1920 by 1080 screen that is (960, 540). It sits at bglayer.
            texturebg = Resources.Load<Texture2D>("splashscreen_background");
            gobjBG = new GameObject();
            gobjBG.name = "Background"; gobjBG.AddComponent<SpriteRenderer>(); gobjBG.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturebg.width, texturebg.height);
            gobjBG.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebg, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(wxsize / 2, wysize / 2, 1f);
            gobjBG.transform.position = new Vector3(convx, convy, bglayer);
            gobjBG.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBG.SetActive(false);
            // The left frames image has a top-left pivot at the converted (0, 0). It sits at
            // bglayer - 1f, a whole unit off the background's depth.
            texturebgleft = Resources.Load<Texture2D>("splashscreen_leftframes");
            gobjBGLeft = new GameObject();
            gobjBGLeft.name = "Background"; gobjBGLeft.AddComponent<SpriteRenderer>(); gobjBGLeft.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0f, 1f);
            SpriteRect = new Rect(0, 0, texturebgleft.width, texturebgleft.height);
            gobjBGLeft.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebgleft, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjBGLeft.transform.position = new Vector3(convx, convy, bglayer - 1f);
            gobjBGLeft.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBGLeft.SetActive(false);
            texturebgright = Resources.Load<Texture2D>("splashscreen_rightframes");
            gobjBGRight = new GameObject();
            gobjBGRight.name = "Background"; gobjBGRight.AddComponent<SpriteRenderer>(); gobjBGRight.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0f, 1f);
            SpriteRect = new Rect(0, 0, texturebgright.width, texturebgright.height);
            gobjBGRight.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebgright, SpriteRect, SpritePivot, 1f);
            // With a top-left pivot, x = wxsize - width puts the image's right edge at wxsize. A
            // 300-pixel texture on a 1920-wide screen therefore starts at 1620.
            convertscreentodisplayxy(wxsize - texturebgright.width, 0, 1f);
            gobjBGRight.transform.position = new Vector3(convx, convy, bglayer - 1f);
            gobjBGRight.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBGRight.SetActive(false);
            // The webs, sale sign and doll text sprites get top-left pivots but no position here.
            // Only their scale and hidden state are set.
            texturebgwebs = Resources.Load<Texture2D>("shelf_webs_3");
            gobjBGWebs = new GameObject();
            gobjBGWebs.name = "Background Dolls"; gobjBGWebs.AddComponent<SpriteRenderer>(); gobjBGWebs.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0f, 1f);
            SpriteRect = new Rect(0, 0, texturebgwebs.width, texturebgwebs.height);
            gobjBGWebs.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebgwebs, SpriteRect, SpritePivot, 1f);
            gobjBGWebs.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBGWebs.SetActive(false);
            texturesale = Resources.Load<Texture2D>("salesign");
            gobjSale = new GameObject();
            gobjSale.name = "Sale Sign"; gobjSale.AddComponent<SpriteRenderer>(); gobjSale.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0f, 1f);
            SpriteRect = new Rect(0, 0, texturesale.width, texturesale.height);
            gobjSale.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturesale, SpriteRect, SpritePivot, 1f);
            gobjSale.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjSale.SetActive(false);
            texturedolltxt = Resources.Load<Texture2D>("splash_dolls");
            gobjBGDollTxt = new GameObject();
            gobjBGDollTxt.name = "Background Webs"; gobjBGDollTxt.AddComponent<SpriteRenderer>(); gobjBGDollTxt.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(0f, 1f);
            SpriteRect = new Rect(0, 0, texturedolltxt.width, texturedolltxt.height);
            gobjBGDollTxt.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedolltxt, SpriteRect, SpritePivot, 1f);
            gobjBGDollTxt.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBGDollTxt.SetActive(false);
            // The foreground menu has a top-centre pivot at the screen's horizontal middle. Its y
            // is wysize minus its own height, so a 300-pixel image on a 1080-high screen sits at y
            // 780. It uses bglayer - 2f.
            texturebgmenu = Resources.Load<Texture2D>("splashscreen_foreground");
            gobjBGMenu = new GameObject();
            gobjBGMenu.name = "Background"; gobjBGMenu.AddComponent<SpriteRenderer>(); gobjBGMenu.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, 1f);
            SpriteRect = new Rect(0, 0, texturebgmenu.width, texturebgmenu.height);
            gobjBGMenu.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebgmenu, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(wxsize / 2, wysize - texturebgmenu.height, 1f);
            gobjBGMenu.transform.position = new Vector3(convx, convy, bglayer - 2f);
            gobjBGMenu.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBGMenu.SetActive(false);
            // initbginit runs only after every background sprite above exists. Anything it reaches
            // among them is therefore already created.
            initbginit();

            // The place-pin sprite is centred two thirds across and four tenths down, using float
            // division. On a 1920 by 1080 screen that converts from (1280, 432). It sits at
            // touchlayer.
            textureplacepin = Resources.Load<Texture2D>("placepin_new");
            gobjPlacePin = new GameObject();
            gobjPlacePin.name = "Place pin"; gobjPlacePin.AddComponent<SpriteRenderer>(); gobjPlacePin.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, textureplacepin.width, textureplacepin.height);
            gobjPlacePin.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureplacepin, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(wxsize / 3f * 2f, wysize / 10f * 4f, 1f);
            gobjPlacePin.transform.position = new Vector3(convx, convy, touchlayer);
            gobjPlacePin.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjPlacePin.SetActive(false);
            // The logo is centred horizontally and a third of the way down, at (wxsize / 2, wysize
            // / 3). It sits at logolayer.
            texturelogo = Resources.Load<Texture2D>("logo");
            gobjLogo = new GameObject();
            gobjLogo.name = "Background"; gobjLogo.AddComponent<SpriteRenderer>(); gobjLogo.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturelogo.width, texturelogo.height);
            gobjLogo.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturelogo, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(wxsize / 2, wysize / 3, 1f);
            gobjLogo.transform.position = new Vector3(convx, convy, logolayer);
            gobjLogo.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjLogo.SetActive(false);
            // The shelf doll and purchase doll get only placeholder sprites here, with no texture,
            // position or depth.
            gobjMyShelfDoll = new GameObject();
            gobjMyShelfDoll.name = "My Shelf Doll"; gobjMyShelfDoll.AddComponent<SpriteRenderer>(); gobjMyShelfDoll.GetComponent<SpriteRenderer>().sprite = new Sprite();
            gobjMyShelfDoll.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjMyShelfDoll.SetActive(false);
            gobjPurchaseDoll = new GameObject();
            gobjPurchaseDoll.name = "Purchase Doll"; gobjPurchaseDoll.AddComponent<SpriteRenderer>(); gobjPurchaseDoll.GetComponent<SpriteRenderer>().sprite = new Sprite();
            gobjPurchaseDoll.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjPurchaseDoll.SetActive(false);
            // The doll shelf frame is a centre-pivot sprite with no position set here.
            texturemydollframe = Resources.Load<Texture2D>("shelf_blank");
            gobjMyDollFrame = new GameObject();
            gobjMyDollFrame.name = "My Doll Shelf"; gobjMyDollFrame.AddComponent<SpriteRenderer>(); gobjMyDollFrame.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturemydollframe.width, texturemydollframe.height);
            gobjMyDollFrame.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemydollframe, SpriteRect, SpritePivot, 1f);
            gobjMyDollFrame.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjMyDollFrame.SetActive(false);
            // Three paper buttons load left, centre and right textures. Loop index n pairs
            // texturedollbuttons[n], gobjDollButton[n], gobjDollButtonText[n] and
            // dollbuttonstring[n], so dollbuttonstring needs at least three entries.
            texturedollbuttons[0] = Resources.Load<Texture2D>("shelf_paper_left");
            texturedollbuttons[1] = Resources.Load<Texture2D>("shelf_paper_center");
            texturedollbuttons[2] = Resources.Load<Texture2D>("shelf_paper_right");
            for (int loop = 0; loop < 3; loop++)
            {
                gobjDollButton[loop] = new GameObject();
                gobjDollButton[loop].name = "Doll Button"; gobjDollButton[loop].AddComponent<SpriteRenderer>(); gobjDollButton[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturedollbuttons[loop].width, texturedollbuttons[loop].height);
                gobjDollButton[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedollbuttons[loop], SpriteRect, SpritePivot, 1f);
                gobjDollButton[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjDollButton[loop].SetActive(false);
                gobjDollButtonText[loop] = new GameObject();
                gobjDollButtonText[loop].name = "Doll Button Text"; gobjDollButtonText[loop].AddComponent<MeshRenderer>(); gobjDollButtonText[loop].AddComponent<TextMesh>();
                gobjDollButtonText[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjDollButtonText[loop].GetComponent<TextMesh>().font = basefont; gobjDollButtonText[loop].GetComponent<Renderer>().material = basefont.material;
                // The text is tinted with dollbuttontextcolor on each label's own material copy,
                // scaled 1.5, then reset to identity and tilted 45 degrees about x and 2 about z.
                gobjDollButtonText[loop].GetComponent<Renderer>().material.color = dollbuttontextcolor;
                gobjDollButtonText[loop].transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                gobjDollButtonText[loop].transform.localRotation = Quaternion.identity; gobjDollButtonText[loop].transform.Rotate(45f, 0, 2f);
                gobjDollButtonText[loop].SetActive(false);
                // OBJfont1questionsize and OBJfont1basesize are cast to int before assignment. A
                // base size of 1.6 therefore becomes characterSize 1, and fontSize truncates the
                // same way. Each label's lines are centred and filled from dollbuttonstring.
                TextMesh thistextmesh = gobjDollButtonText[loop].GetComponent<TextMesh>(); thistextmesh.fontSize = (int)OBJfont1questionsize; thistextmesh.characterSize = (int)OBJfont1basesize; thistextmesh.alignment = TextAlignment.Center;
                thistextmesh.text = dollbuttonstring[loop];
            }
            // The picture doll loads by the current doll's name, so texturedollnames[CurrentDoll]
            // must name an existing resource. A null result makes the width read four lines down
            // throw.
            texturemyshelfdoll = Resources.Load<Texture2D>(texturedollnames[CurrentDoll]);
            gobjMyPictureDoll = new GameObject();
            gobjMyPictureDoll.name = "My Picture Doll"; gobjMyPictureDoll.AddComponent<SpriteRenderer>(); gobjMyPictureDoll.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturemyshelfdoll.width, texturemyshelfdoll.height);
            gobjMyPictureDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemyshelfdoll, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjMyPictureDoll.transform.position = new Vector3(convx, convy, picturedolllayer);
            // The rotation is reset, then turned 10 degrees about x and 350 about y, which equals
            // -10 about y. The material copy then gets alpha 0.5, so the doll draws at half
            // opacity, and it is scaled to 0.4 of its pixel size.
            gobjMyPictureDoll.transform.localRotation = Quaternion.identity; gobjMyPictureDoll.transform.Rotate(10f, 350, 0f);
            gobjMyPictureDoll.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
            gobjMyPictureDoll.transform.localScale = new Vector3(0.4f, 0.4f, 0f);
            gobjMyPictureDoll.SetActive(false);

            // Both question boxes load the same texture. They are centre-pivot sprites at the
            // converted (0, 0) point on questionboxlayer, followed by one centred question text.
            textureqbox[0] = Resources.Load<Texture2D>("drawer_question_baseglowline");
            textureqbox[1] = Resources.Load<Texture2D>("drawer_question_baseglowline");
            gobjQuestionBox[0] = new GameObject();
            gobjQuestionBox[0].name = "Question Box 0"; gobjQuestionBox[0].AddComponent<SpriteRenderer>(); gobjQuestionBox[0].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, textureqbox[0].width, textureqbox[0].height);
            gobjQuestionBox[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureqbox[0], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjQuestionBox[0].transform.position = new Vector3(convx, convy, questionboxlayer);
            gobjQuestionBox[0].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjQuestionBox[0].SetActive(false);
            gobjQuestionBox[1] = new GameObject();
            gobjQuestionBox[1].name = "Question Box 1"; gobjQuestionBox[1].AddComponent<SpriteRenderer>(); gobjQuestionBox[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, textureqbox[1].width, textureqbox[1].height);
            gobjQuestionBox[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureqbox[1], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjQuestionBox[1].transform.position = new Vector3(convx, convy, questionboxlayer);
            gobjQuestionBox[1].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjQuestionBox[1].SetActive(false);
            gobjQuestionText = new GameObject();
            gobjQuestionText.name = "Question Text"; gobjQuestionText.AddComponent<MeshRenderer>(); gobjQuestionText.AddComponent<TextMesh>();
            gobjQuestionText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjQuestionText.GetComponent<TextMesh>().font = basefont; gobjQuestionText.GetComponent<Renderer>().material = basefont.material;
            gobjQuestionText.SetActive(false);

            // The intro splash is centred on the screen at touchlayer, the same depth as the
            // place-pin sprite.
            textureintrosplash = Resources.Load<Texture2D>("taldavio_1920");
            gobjIntroSplash = new GameObject();
            gobjIntroSplash.name = "Intro"; gobjIntroSplash.AddComponent<SpriteRenderer>(); gobjIntroSplash.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, textureintrosplash.width, textureintrosplash.height);
            gobjIntroSplash.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureintrosplash, SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(wxsize / 2, wysize / 2, 1f);
            gobjIntroSplash.transform.position = new Vector3(convx, convy, touchlayer);
            gobjIntroSplash.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjIntroSplash.SetActive(false);

            // The shelves use a top-left pivot and are centred horizontally by x = wxsize / 2 -
            // width / 2. For a 1920 screen and a 1400-pixel texture that gives 260. Their y of
            // wysize - height gives 180 for a 900-pixel texture on 1080. Both values stay in the
            // shelfxloc and shelfyloc fields.
            textureshelves = Resources.Load<Texture2D>("shelves");
            gobjShelves = new GameObject();
            gobjShelves.name = "Shelves"; gobjShelves.AddComponent<SpriteRenderer>(); gobjShelves.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.0f, 1f);
            SpriteRect = new Rect(0, 0, textureshelves.width, textureshelves.height);
            gobjShelves.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureshelves, SpriteRect, SpritePivot, 1f);
            shelfxloc = wxsize / 2 - textureshelves.width / 2; shelfyloc = wysize - textureshelves.height;
            convertscreentodisplayxy(shelfxloc, shelfyloc, 1f);
            gobjShelves.transform.position = new Vector3(convx, convy, shelflayer);
            gobjShelves.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjShelves.SetActive(false);
            texturecabinet = Resources.Load<Texture2D>("shelf_main");
            gobjCabinet = new GameObject();
            gobjCabinet.name = "Cabinet"; gobjCabinet.AddComponent<SpriteRenderer>(); gobjCabinet.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.0f, 1f);
            SpriteRect = new Rect(0, 0, texturecabinet.width, texturecabinet.height);
            gobjCabinet.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturecabinet, SpriteRect, SpritePivot, 1f);
            // The cabinet uses the same centring but in the locals ctxloc and ctyloc. The bottom,
            // top and webs below reuse these locals, each recomputing them from its own texture
            // size.
            float ctxloc = wxsize / 2 - texturecabinet.width / 2; float ctyloc = wysize - texturecabinet.height;
            convertscreentodisplayxy(ctxloc, ctyloc, 1f);
            gobjCabinet.transform.position = new Vector3(convx, convy, cabinetlayer);
            gobjCabinet.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjCabinet.SetActive(false);
            texturebottom = Resources.Load<Texture2D>("shelf_bottom");
            gobjBottom = new GameObject();
            gobjBottom.name = "Shelf Bottom"; gobjBottom.AddComponent<SpriteRenderer>(); gobjBottom.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.0f, 1f);
            SpriteRect = new Rect(0, 0, texturebottom.width, texturebottom.height);
            gobjBottom.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebottom, SpriteRect, SpritePivot, 1f);
            ctxloc = wxsize / 2 - texturebottom.width / 2; ctyloc = wysize - texturebottom.height;
            convertscreentodisplayxy(ctxloc, ctyloc, 1f);
            gobjBottom.transform.position = new Vector3(convx, convy, bottomlayer);
            gobjBottom.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjBottom.SetActive(false);
            texturetop = Resources.Load<Texture2D>("shelf_top");
            gobjTop = new GameObject();
            gobjTop.name = "Cabinet Top"; gobjTop.AddComponent<SpriteRenderer>(); gobjTop.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.0f, 1f);
            SpriteRect = new Rect(0, 0, texturetop.width, texturetop.height);
            gobjTop.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetop, SpriteRect, SpritePivot, 1f);
            ctxloc = wxsize / 2 - texturetop.width / 2; ctyloc = wysize - texturetop.height;
            convertscreentodisplayxy(ctxloc, ctyloc, 1f);
            gobjTop.transform.position = new Vector3(convx, convy, toplayer);
            gobjTop.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjTop.SetActive(false);
            texturewebs = Resources.Load<Texture2D>("shelf_webs_whole");
            gobjWebs = new GameObject();
            gobjWebs.name = "Webs"; gobjWebs.AddComponent<SpriteRenderer>(); gobjWebs.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.0f, 1f);
            SpriteRect = new Rect(0, 0, texturewebs.width, texturewebs.height);
            gobjWebs.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturewebs, SpriteRect, SpritePivot, 1f);
            ctxloc = wxsize / 2 - texturewebs.width / 2; ctyloc = wysize - texturewebs.height;
            convertscreentodisplayxy(ctxloc, ctyloc, 1f);
            gobjWebs.transform.position = new Vector3(convx, convy, webslayer);
            gobjWebs.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjWebs.SetActive(false);
            textureheadpiece = Resources.Load<Texture2D>("shelftop");
            gobjHeadPiece = new GameObject();
            gobjHeadPiece.name = "Cabinet Head Piece"; gobjHeadPiece.AddComponent<SpriteRenderer>(); gobjHeadPiece.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.0f, 1f);
            SpriteRect = new Rect(0, 0, textureheadpiece.width, textureheadpiece.height);
            gobjHeadPiece.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureheadpiece, SpriteRect, SpritePivot, 1f);
            // The head piece is centred, then shifted 30 right. Its y stacks it over the cabinet,
            // so with wysize 1080, a 900-pixel cabinet and a 120-pixel head piece it is 1080 - 900
            // - 120 + 14 = 74. This needs texturecabinet already loaded. It sits at toplayer +
            // .1f.
            hpxloc = wxsize / 2 + 30 - textureheadpiece.width / 2; hpyloc = wysize - texturecabinet.height - textureheadpiece.height + 14;
            convertscreentodisplayxy(hpxloc, hpyloc, 1f);
            gobjHeadPiece.transform.position = new Vector3(convx, convy, toplayer + .1f);
            gobjHeadPiece.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjHeadPiece.SetActive(false);
            texturetimercover = Resources.Load<Texture2D>("shelftop_timercover");
            gobjTimerCover = new GameObject();
            gobjTimerCover.name = "Timer Cover"; gobjTimerCover.AddComponent<SpriteRenderer>(); gobjTimerCover.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturetimercover.width, texturetimercover.height);
            gobjTimerCover.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetimercover, SpriteRect, SpritePivot, 1f);
            // The timer cover is placed relative to the head piece's top-left values, 427 across
            // and 95 along y, with a centre pivot. Moving hpxloc or hpyloc moves the cover with
            // it.
            convertscreentodisplayxy(hpxloc + 427, hpyloc + 95, 1f);
            gobjTimerCover.transform.position = new Vector3(convx, convy, timerlayer);
            gobjTimerCover.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjTimerCover.SetActive(false);

            // Two doll sprites are built from texturedolls[0] and [1], which were loaded at the
            // start. Doll 0 has an x scale of -1, which mirrors it horizontally, while doll 1
            // keeps +1.
            gobjDolls[0] = new GameObject();
            gobjDolls[0].name = "Doll 0"; gobjDolls[0].AddComponent<SpriteRenderer>(); gobjDolls[0].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturedolls[0].width, texturedolls[0].height);
            gobjDolls[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedolls[0], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjDolls[0].transform.position = new Vector3(convx, convy, dollslayer);
            gobjDolls[0].transform.localScale = new Vector3(-1f, 1f, 0f);
            gobjDolls[0].SetActive(false);
            gobjDolls[1] = new GameObject();
            gobjDolls[1].name = "Doll 1"; gobjDolls[1].AddComponent<SpriteRenderer>(); gobjDolls[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturedolls[1].width, texturedolls[1].height);
            gobjDolls[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedolls[1], SpriteRect, SpritePivot, 1f);
            convertscreentodisplayxy(0, 0, 1f);
            gobjDolls[1].transform.position = new Vector3(convx, convy, dollslayer);
            gobjDolls[1].transform.localScale = new Vector3(1f, 1f, 0f);
            gobjDolls[1].SetActive(false);
            // The doll positions are computed here but not applied to the objects. The left doll's
            // x is leftedge plus half its width minus 40, so a leftedge of 0 and a 400-pixel doll
            // give 160. The right doll's x is rightedge minus half plus 40, so 1920 gives 1760.
            // Both use y = wysize / 2.
            dollsxloc[0] = leftedge + texturedolls[0].width / 2 - 40;
            dollsyloc[0] = wysize / 2;
            dollsxloc[1] = rightedge - texturedolls[1].width / 2 + 40;
            dollsyloc[1] = wysize / 2;



            // Potion and item slots 1 to 10 are filled here; slot 0 is not assigned in this
            // method.
            texturepotion[1] = Resources.Load<Texture2D>("item_baggedpotion");
            texturepotion[2] = Resources.Load<Texture2D>("item_bigskull");
            texturepotion[3] = Resources.Load<Texture2D>("item_bluepotion");
            texturepotion[4] = Resources.Load<Texture2D>("item_bonesbowl");
            texturepotion[5] = Resources.Load<Texture2D>("item_frogjar");
            texturepotion[6] = Resources.Load<Texture2D>("item_greenjar");
            texturepotion[7] = Resources.Load<Texture2D>("item_greenpotion");
            texturepotion[8] = Resources.Load<Texture2D>("item_redpotion");
            texturepotion[9] = Resources.Load<Texture2D>("item_twinpotion");
            texturepotion[10] = Resources.Load<Texture2D>("item_tophat");


            // createboardobjects runs right after the item textures are loaded. Anything it reads
            // from texturepotion is therefore already in place.
            createboardobjects();
            // Five tarot card textures fill slots 0 to 4, loaded just before createtarotobjects
            // runs.
            texturetarot[0] = Resources.Load<Texture2D>("tarot_spirits");
            texturetarot[1] = Resources.Load<Texture2D>("tarot_5050");
            texturetarot[2] = Resources.Load<Texture2D>("tarot_time");
            texturetarot[3] = Resources.Load<Texture2D>("tarot_skip");
            texturetarot[4] = Resources.Load<Texture2D>("tarot_swap");

            createtarotobjects();
            // In this table each index is one less than the number in the resource name, so slot 9
            // is coin_10 and slot 14 is coin_15. Only slots 0 to 4, 9 and 14 are filled before
            // createtarotvalues runs.
            texturetarotvalue[0] = Resources.Load<Texture2D>("coin_1");
            texturetarotvalue[1] = Resources.Load<Texture2D>("coin_2");
            texturetarotvalue[2] = Resources.Load<Texture2D>("coin_3");
            texturetarotvalue[3] = Resources.Load<Texture2D>("coin_4");
            texturetarotvalue[4] = Resources.Load<Texture2D>("coin_5");
            texturetarotvalue[9] = Resources.Load<Texture2D>("coin_10");
            texturetarotvalue[14] = Resources.Load<Texture2D>("coin_15");

            createtarotvalues();
            // Five doll tokens share one texture and each gets a random tilt. They have no
            // position here.
            texturedolltoken = Resources.Load<Texture2D>("dolltoken");
            for (int loop0 = 0; loop0 < 5; loop0++)
            {
                gobjDollToken[loop0] = new GameObject();
                gobjDollToken[loop0].name = "Doll Token"; gobjDollToken[loop0].AddComponent<SpriteRenderer>(); gobjDollToken[loop0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturedolltoken.width, texturedolltoken.height);
                gobjDollToken[loop0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturedolltoken, SpriteRect, SpritePivot, 1f);
                gobjDollToken[loop0].transform.localRotation = Quaternion.identity;
                // UnityEngine.Random.Range with int arguments excludes the top value, so it
                // returns 0 to 19 and the z turn runs from 10 down to -9 degrees. A roll of 3
                // gives 7 degrees.
                gobjDollToken[loop0].transform.Rotate(0f, 0f, (10 - UnityEngine.Random.Range(0, 20)));
                gobjDollToken[loop0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjDollToken[loop0].SetActive(false);
            }


            // Five intro textures fill slots 0 to 4. The loop below pairs each slot with gobjIntro
            // at the same index.
            textureintro[0] = Resources.Load<Texture2D>("messagescroll5");
            textureintro[1] = Resources.Load<Texture2D>("login_fb");
            textureintro[2] = Resources.Load<Texture2D>("login_new");
            textureintro[3] = Resources.Load<Texture2D>("exitsign");
            textureintro[4] = Resources.Load<Texture2D>("login_play");
            for (int loop0 = 0; loop0 < 5; loop0++)
            {
                gobjIntro[loop0] = new GameObject();
                gobjIntro[loop0].name = "Intro"; gobjIntro[loop0].AddComponent<SpriteRenderer>(); gobjIntro[loop0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, textureintro[loop0].width, textureintro[loop0].height);
                gobjIntro[loop0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureintro[loop0], SpriteRect, SpritePivot, 1f);
                // Slot 0 is centred. Slots 1 and 2 sit a fifth of slot 0's height on either side
                // of it in y, so a 500-pixel scroll on a 1080 screen gives y 440 and 640. Slot 3
                // hugs the right edge, and slot 4 is centred but shifted 20 right.
                if (loop0 == 0)
                {
                    introxloc[loop0] = wxsize / 2;
                    introyloc[loop0] = wysize / 2;
                }
                else if (loop0 == 1)
                {
                    introxloc[loop0] = wxsize / 2;
                    introyloc[loop0] = introyloc[0] - textureintro[0].height / 5;
                }
                else if (loop0 == 2)
                {
                    introxloc[loop0] = wxsize / 2;
                    introyloc[loop0] = introyloc[0] + textureintro[0].height / 5;
                }
                else if (loop0 == 3)
                {
                    // The x keeps the sign's right side at rightedge. The y puts its far edge 18
                    // short of wysize, so a 100-pixel sign on 1080 is centred at 1012.
                    introxloc[loop0] = rightedge - textureintro[loop0].width / 2;
                    introyloc[loop0] = wysize - textureintro[loop0].height / 2 - 18;
                }
                else
                {
                    introxloc[loop0] = wxsize / 2 + 20;
                    introyloc[loop0] = wysize / 2;
                }
                convertscreentodisplayxy(introxloc[loop0], introyloc[loop0], 1f);
                // The z is hintlayer - loop0, so the five intro objects sit one unit apart in
                // depth, from hintlayer down to hintlayer - 4.
                gobjIntro[loop0].transform.position = new Vector3(convx, convy, hintlayer - loop0);
                gobjIntro[loop0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjIntro[loop0].SetActive(false);
            }

            // The subscribed plate is a centre-pivot sprite with no position set here.
            texturesubscribed = Resources.Load<Texture2D>("statusframe_subplate2");
            gobjSubscribed = new GameObject();
            gobjSubscribed.name = "Subscribed"; gobjSubscribed.AddComponent<SpriteRenderer>(); gobjSubscribed.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturesubscribed.width, texturesubscribed.height);
            gobjSubscribed.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturesubscribed, SpriteRect, SpritePivot, 1f);
            gobjSubscribed.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjSubscribed.SetActive(false);

            // The glow sprite sits at hintlayer - 5, one step beyond the intro range of hintlayer
            // to hintlayer - 4.
            textureGRglow = Resources.Load<Texture2D>("gameready_overskull");
            gobjGRglow = new GameObject();
            gobjGRglow.name = "Plaques"; gobjGRglow.AddComponent<SpriteRenderer>(); gobjGRglow.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, textureGRglow.width, textureGRglow.height);
            gobjGRglow.GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureGRglow, SpriteRect, SpritePivot, 1f);
            gobjGRglow.transform.position = new Vector3(convx, convy, hintlayer - 5);
            gobjGRglow.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjGRglow.SetActive(false);

            // Four network icons all convert from the same corner point: 10 in from leftedge and
            // 10 short of wysize, offset by half the icon's size for the centre pivot. They differ
            // only in texture.
            texturenetworkicon[0] = Resources.Load<Texture2D>("network1");
            texturenetworkicon[1] = Resources.Load<Texture2D>("network2");
            texturenetworkicon[2] = Resources.Load<Texture2D>("network3");
            texturenetworkicon[3] = Resources.Load<Texture2D>("network4");
            for (int loop0 = 0; loop0 < 4; loop0++)
            {
                gobjNetworkIcon[loop0] = new GameObject();
                gobjNetworkIcon[loop0].name = "Network Icon"; gobjNetworkIcon[loop0].AddComponent<SpriteRenderer>(); gobjNetworkIcon[loop0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturenetworkicon[loop0].width, texturenetworkicon[loop0].height);
                gobjNetworkIcon[loop0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturenetworkicon[loop0], SpriteRect, SpritePivot, 1f);
                convertscreentodisplayxy(leftedge + 10 + texturenetworkicon[loop0].width / 2, wysize - 10 - texturenetworkicon[loop0].height / 2, 1f);
                gobjNetworkIcon[loop0].transform.position = new Vector3(convx, convy, touchlayer);
                gobjNetworkIcon[loop0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjNetworkIcon[loop0].SetActive(false);
            }
            // Plaque textures go in slots named by constants, but the loop reads textureplaque[0]
            // to [6]. The seven constants must therefore be exactly 0 to 6; a slot left unfilled
            // is null and its .width read throws.
            textureplaque[plaqueexit] = Resources.Load<Texture2D>("exitsign");
            textureplaque[plaquefblogin] = Resources.Load<Texture2D>("fblog");
            textureplaque[plaquefbinvite] = Resources.Load<Texture2D>("fbinvite");
            textureplaque[plaquevideo] = Resources.Load<Texture2D>("freecoins");
            textureplaque[plaquegameready] = Resources.Load<Texture2D>("gameready");
            textureplaque[plaquesavegame] = Resources.Load<Texture2D>("savegamesign");
            textureplaque[plaquestats] = Resources.Load<Texture2D>("statussign");
            for (int loop0 = 0; loop0 < 7; loop0++)
            {
                gobjPlaque[loop0] = new GameObject();
                gobjPlaque[loop0].name = "Plaques"; gobjPlaque[loop0].AddComponent<SpriteRenderer>(); gobjPlaque[loop0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, textureplaque[loop0].width, textureplaque[loop0].height);
                gobjPlaque[loop0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureplaque[loop0], SpriteRect, SpritePivot, 1f);
                // Each plaque gets z hintlayer - loop0, one unit apart, matching the intro
                // objects' depth steps. Their x and y come from the current convx and convy.
                gobjPlaque[loop0].transform.position = new Vector3(convx, convy, hintlayer - loop0);
                gobjPlaque[loop0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjPlaque[loop0].SetActive(false);
            }
            // initplaques runs after all seven plaque objects exist.
            initplaques();

            // Builds 9 life pins for each of two sides, 18 objects in gobjPinLife[pin, side], all
            // from one texture at healthlayer.
            texturepinlife = Resources.Load<Texture2D>("pin_life");
            for (int loop0 = 0; loop0 < 9; loop0++)
            {
                for (int loop1 = 0; loop1 < 2; loop1++)
                {
                    gobjPinLife[loop0, loop1] = new GameObject();
                    gobjPinLife[loop0, loop1].name = "Life Pin"; gobjPinLife[loop0, loop1].AddComponent<SpriteRenderer>(); gobjPinLife[loop0, loop1].GetComponent<SpriteRenderer>().sprite = new Sprite();
                    SpritePivot = new Vector2(.5f, .5f);
                    SpriteRect = new Rect(0, 0, texturepinlife.width, texturepinlife.height);
                    gobjPinLife[loop0, loop1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepinlife, SpriteRect, SpritePivot, 1f);
                    if (loop1 == 0)
                    {
                        // Side 0 runs rightward from 700 left of centre and side 1 leftward from
                        // 700 right of it, 20 apart. On a 1920 screen side 0 covers 260 to 420 and
                        // side 1 covers 1660 down to 1500.
                        pinlifexloc[loop0, loop1] = wxsize / 2 - 700; pinlifexloc[loop0, loop1] += loop0 * 20;
                    }
                    else
                    {
                        pinlifexloc[loop0, loop1] = wxsize / 2 + 700; pinlifexloc[loop0, loop1] -= loop0 * 20;
                    }
                    // Each pin's y is 990 less half the pin height, plus a random 0 to 19 from the
                    // exclusive-top int Range. A 40-pixel pin therefore lands between 970 and 989.
                    pinlifeyloc[loop0, loop1] = 990; pinlifeyloc[loop0, loop1] -= texturepinlife.height / 2;
                    pinlifeyloc[loop0, loop1] += UnityEngine.Random.Range(0, 20);
                    convertscreentodisplayxy(pinlifexloc[loop0, loop1], pinlifeyloc[loop0, loop1], 1f);
                    gobjPinLife[loop0, loop1].transform.position = new Vector3(convx, convy, healthlayer);
                    gobjPinLife[loop0, loop1].transform.localScale = new Vector3(1f, 1f, 0f);
                    gobjPinLife[loop0, loop1].SetActive(false);
                }
            }

            // Sixteen digit objects get only placeholder sprites, with no texture, position or
            // depth.
            for (int loop = 0; loop < 16; loop++)
            {
                gobjDigits[loop] = new GameObject();
                gobjDigits[loop].name = "Digit"; gobjDigits[loop].AddComponent<SpriteRenderer>(); gobjDigits[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                gobjDigits[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjDigits[loop].SetActive(false);
            }

            // Loads two extra frame textures, then builds maxframes sets of four objects each:
            // frame, frame extra, and two texts.
            textureframesextra = Resources.Load<Texture2D>("buydoll");
            textureframesextra2 = Resources.Load<Texture2D>("tag_new");
            for (int loop = 0; loop < maxframes; loop++)
            {
                gobjFrames[loop] = new GameObject();
                gobjFrames[loop].name = "Frame"; gobjFrames[loop].AddComponent<SpriteRenderer>(); gobjFrames[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                // Every frame is built from textureframes[0] whatever its index. The frame extra
                // gets only a placeholder sprite.
                SpriteRect = new Rect(0, 0, textureframes[0].width, textureframes[0].height);
                gobjFrames[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[0], SpriteRect, SpritePivot, 1f);
                gobjFrames[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjFrames[loop].SetActive(false);
                gobjFramesExtra[loop] = new GameObject();
                gobjFramesExtra[loop].name = "Frame Extra"; gobjFramesExtra[loop].AddComponent<SpriteRenderer>(); gobjFramesExtra[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                gobjFramesExtra[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjFramesExtra[loop].SetActive(false);
                gobjFramesText[loop] = new GameObject();
                gobjFramesText[loop].name = "Frames Text"; gobjFramesText[loop].AddComponent<MeshRenderer>(); gobjFramesText[loop].AddComponent<TextMesh>();
                gobjFramesText[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjFramesText[loop].GetComponent<TextMesh>().font = basefont; gobjFramesText[loop].GetComponent<Renderer>().material = basefont.material;
                gobjFramesText[loop].SetActive(false);
                gobjFramesText2[loop] = new GameObject();
                gobjFramesText2[loop].name = "Frames Text 2"; gobjFramesText2[loop].AddComponent<MeshRenderer>(); gobjFramesText2[loop].AddComponent<TextMesh>();
                gobjFramesText2[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjFramesText2[loop].GetComponent<TextMesh>().font = basefont; gobjFramesText2[loop].GetComponent<Renderer>().material = basefont.material;
                // The second frame text is turned 5 degrees about z and tinted a muted brown on
                // its own material copy. The first frame text keeps the plain setup.
                gobjFramesText2[loop].transform.localRotation = Quaternion.identity; gobjFramesText2[loop].transform.Rotate(0, 0, 5);
                gobjFramesText2[loop].GetComponent<Renderer>().material.color = new Color(.33f, .31f, .199f, 1f);
                gobjFramesText2[loop].SetActive(false);
            }

            // One rope per frame, maxframes in all, each with pivot (0.5, 1) so its position marks
            // the top-centre of the rope.
            texturerope = Resources.Load<Texture2D>("rope_long");
            for (int loop = 0; loop < maxframes; loop++)
            {
                gobjRope[loop] = new GameObject();
                gobjRope[loop].name = "Rope"; gobjRope[loop].AddComponent<SpriteRenderer>(); gobjRope[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, 1f);
                SpriteRect = new Rect(0, 0, texturerope.width, texturerope.height);
                gobjRope[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturerope, SpriteRect, SpritePivot, 1f);
                gobjRope[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjRope[loop].SetActive(false);
            }

            // The category scroll and its text have no position set. The text is tinted with
            // cattextcolor, tilted 60 about x and -2 about z, and scaled by nameplatetextscale.
            texturecatscroll = Resources.Load<Texture2D>("nameplate_category");
            gobjCatScroll = new GameObject();
            gobjCatScroll.name = "Cat Scroll"; gobjCatScroll.AddComponent<SpriteRenderer>(); gobjCatScroll.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturecatscroll.width, texturecatscroll.height);
            gobjCatScroll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturecatscroll, SpriteRect, SpritePivot, 1f);
            gobjCatScroll.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjCatScroll.SetActive(false);
            gobjCatScrollText = new GameObject();
            gobjCatScrollText.name = "Cat Scroll Text"; gobjCatScrollText.AddComponent<MeshRenderer>(); gobjCatScrollText.AddComponent<TextMesh>();
            gobjCatScrollText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjCatScrollText.GetComponent<TextMesh>().font = basefont; gobjCatScrollText.GetComponent<Renderer>().material = basefont.material;
            gobjCatScrollText.GetComponent<Renderer>().material.color = cattextcolor;
            gobjCatScrollText.transform.localRotation = Quaternion.identity; gobjCatScrollText.transform.Rotate(60f, 0, -2f);
            gobjCatScrollText.transform.localScale = new Vector3(nameplatetextscale, nameplatetextscale, 0f);
            gobjCatScrollText.SetActive(false);

            // Twelve hint button textures fill slots 0 to 11, several of them repeating the blank
            // buttons. Slots 6, 7 and 8 load distinct art.
            texturehintbutton[0] = Resources.Load<Texture2D>("button_blank1");
            texturehintbutton[1] = Resources.Load<Texture2D>("button_blank2");
            texturehintbutton[2] = Resources.Load<Texture2D>("button_blank3");
            texturehintbutton[3] = Resources.Load<Texture2D>("button_blank1");
            texturehintbutton[4] = Resources.Load<Texture2D>("button_blank2");
            texturehintbutton[5] = Resources.Load<Texture2D>("button_blank3");
            texturehintbutton[6] = Resources.Load<Texture2D>("button_dollunlock");
            texturehintbutton[7] = Resources.Load<Texture2D>("fb_share");
            texturehintbutton[8] = Resources.Load<Texture2D>("button_store");
            texturehintbutton[9] = Resources.Load<Texture2D>("button_blank1");
            texturehintbutton[10] = Resources.Load<Texture2D>("button_blank1");
            texturehintbutton[11] = Resources.Load<Texture2D>("button_blank1");
            // Twelve hint buttons with paired labels, where index n of gobjHintButton matches
            // index n of gobjHintButtonText and of texturehintbutton.
            for (int loop = 0; loop < 12; loop++)
            {
                gobjHintButton[loop] = new GameObject();
                gobjHintButton[loop].name = "Hint Button"; gobjHintButton[loop].AddComponent<SpriteRenderer>(); gobjHintButton[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturehintbutton[loop].width, texturehintbutton[loop].height);
                gobjHintButton[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehintbutton[loop], SpriteRect, SpritePivot, 1f);
                gobjHintButton[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjHintButton[loop].SetActive(false);
                gobjHintButtonText[loop] = new GameObject();
                gobjHintButtonText[loop].name = "Hint Button Text"; gobjHintButtonText[loop].AddComponent<MeshRenderer>(); gobjHintButtonText[loop].AddComponent<TextMesh>();
                gobjHintButtonText[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjHintButtonText[loop].GetComponent<TextMesh>().font = basefont; gobjHintButtonText[loop].GetComponent<Renderer>().material = basefont.material;
                gobjHintButtonText[loop].SetActive(false);
            }
            // Twelve popup button textures, mostly the same message button, with slots 7 and 8
            // loading their own variants.
            texturehintpopupbutton[0] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[1] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[2] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[3] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[4] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[5] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[6] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[7] = Resources.Load<Texture2D>("button_message_fb");
            texturehintpopupbutton[8] = Resources.Load<Texture2D>("button_message_store");
            texturehintpopupbutton[9] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[10] = Resources.Load<Texture2D>("button_message");
            texturehintpopupbutton[11] = Resources.Load<Texture2D>("button_message");
            // Twelve popup buttons, each sized from its own texturehintpopupbutton slot, with no
            // label objects made for them.
            for (int loop = 0; loop < 12; loop++)
            {
                gobjHintPopupButton[loop] = new GameObject();
                gobjHintPopupButton[loop].name = "Hint Popup Button"; gobjHintPopupButton[loop].AddComponent<SpriteRenderer>(); gobjHintPopupButton[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturehintpopupbutton[loop].width, texturehintpopupbutton[loop].height);
                gobjHintPopupButton[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehintpopupbutton[loop], SpriteRect, SpritePivot, 1f);
                gobjHintPopupButton[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjHintPopupButton[loop].SetActive(false);
            }

            // The info buttons reuse texturehintbutton slot for slot, so info button n shows the
            // same picture as hint button n. Each also gets its own centred label.
            for (int loop = 0; loop < 12; loop++)
            {
                gobjInfoButton[loop] = new GameObject();
                gobjInfoButton[loop].name = "Info Button"; gobjInfoButton[loop].AddComponent<SpriteRenderer>(); gobjInfoButton[loop].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturehintbutton[loop].width, texturehintbutton[loop].height);
                gobjInfoButton[loop].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehintbutton[loop], SpriteRect, SpritePivot, 1f);
                gobjInfoButton[loop].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjInfoButton[loop].SetActive(false);
                gobjInfoButtonText[loop] = new GameObject();
                gobjInfoButtonText[loop].name = "Info Button Text"; gobjInfoButtonText[loop].AddComponent<MeshRenderer>(); gobjInfoButtonText[loop].AddComponent<TextMesh>();
                gobjInfoButtonText[loop].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter; gobjInfoButtonText[loop].GetComponent<TextMesh>().font = basefont; gobjInfoButtonText[loop].GetComponent<Renderer>().material = basefont.material;
                gobjInfoButtonText[loop].SetActive(false);
            }


            // A 2 by 5 hint table: row 0 holds the five background scrolls and row 1 the five coin
            // scrolls, matched by column.
            texturehint[0, 0] = Resources.Load<Texture2D>("messagescroll1_bg");
            texturehint[0, 1] = Resources.Load<Texture2D>("messagescroll2_bg");
            texturehint[0, 2] = Resources.Load<Texture2D>("messagescroll3_bg");
            texturehint[0, 3] = Resources.Load<Texture2D>("messagescroll4_bg");
            texturehint[0, 4] = Resources.Load<Texture2D>("messagescroll5_bg");
            texturehint[1, 0] = Resources.Load<Texture2D>("messagescroll1_coin");
            texturehint[1, 1] = Resources.Load<Texture2D>("messagescroll2_coin");
            texturehint[1, 2] = Resources.Load<Texture2D>("messagescroll3_coin");
            texturehint[1, 3] = Resources.Load<Texture2D>("messagescroll4_coin");
            texturehint[1, 4] = Resources.Load<Texture2D>("messagescroll5_coin");
            for (int loop0 = 0; loop0 < 5; loop0++)
            {
                gobjHint[0, loop0] = new GameObject();
                gobjHint[0, loop0].name = "Hint"; gobjHint[0, loop0].AddComponent<SpriteRenderer>(); gobjHint[0, loop0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturehint[0, loop0].width, texturehint[0, loop0].height);
                gobjHint[0, loop0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehint[0, loop0], SpriteRect, SpritePivot, 1f);
                // Every hint scroll converts from the same point, x at the middle and y at wysize
                // - cabinet height / 2 - 60. With a 1080 screen and a 900-pixel cabinet that is
                // 540 - 60 = 480. This reads texturecabinet, so it must stay after the cabinet
                // load above.
                hintxloc = wxsize / 2;
                hintyloc = wysize - texturecabinet.height / 2 - 60;
                convertscreentodisplayxy(hintxloc, hintyloc, 1f);
                gobjHint[0, loop0].transform.position = new Vector3(convx, convy, hintlayer);
                gobjHint[0, loop0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjHint[0, loop0].SetActive(false);
                gobjHint[1, loop0] = new GameObject();
                gobjHint[1, loop0].name = "Hint"; gobjHint[1, loop0].AddComponent<SpriteRenderer>(); gobjHint[1, loop0].GetComponent<SpriteRenderer>().sprite = new Sprite();
                SpritePivot = new Vector2(.5f, .5f);
                SpriteRect = new Rect(0, 0, texturehint[1, loop0].width, texturehint[1, loop0].height);
                gobjHint[1, loop0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehint[1, loop0], SpriteRect, SpritePivot, 1f);
                hintxloc = wxsize / 2;
                hintyloc = wysize - texturecabinet.height / 2 - 60;
                convertscreentodisplayxy(hintxloc, hintyloc, 1f);
                gobjHint[1, loop0].transform.position = new Vector3(convx, convy, hintlayer);
                gobjHint[1, loop0].transform.localScale = new Vector3(1f, 1f, 0f);
                gobjHint[1, loop0].SetActive(false);
            }
            // Two hint texts set a black TextMesh.color rather than a material tint, and are
            // centred with MiddleCenter.
            gobjHintText[0] = new GameObject();
            gobjHintText[0].name = "Hint Text"; gobjHintText[0].AddComponent<MeshRenderer>(); gobjHintText[0].AddComponent<TextMesh>();
            gobjHintText[0].GetComponent<TextMesh>().font = basefont; gobjHintText[0].GetComponent<Renderer>().material = basefont.material;
            gobjHintText[0].GetComponent<TextMesh>().color = new Color(0, 0, 0, 1); gobjHintText[0].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter;
            gobjHintText[0].SetActive(false);
            gobjHintText[1] = new GameObject();
            gobjHintText[1].name = "Hint Text"; gobjHintText[1].AddComponent<MeshRenderer>(); gobjHintText[1].AddComponent<TextMesh>();
            gobjHintText[1].GetComponent<TextMesh>().font = basefont; gobjHintText[1].GetComponent<Renderer>().material = basefont.material;
            gobjHintText[1].GetComponent<TextMesh>().color = new Color(0, 0, 0, 1); gobjHintText[1].GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter;
            gobjHintText[1].SetActive(false);



            // Two hint popups use the same location formula as the hint scrolls and the same
            // hintlayer depth.
            texturehintpopup = Resources.Load<Texture2D>("messagebox_new");
            gobjHintPopup = new GameObject();
            gobjHintPopup.name = "Hint Popup"; gobjHintPopup.AddComponent<SpriteRenderer>(); gobjHintPopup.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturehintpopup.width, texturehintpopup.height);
            gobjHintPopup.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehintpopup, SpriteRect, SpritePivot, 1f);
            hintxloc = wxsize / 2;
            hintyloc = wysize - texturecabinet.height / 2 - 60;
            convertscreentodisplayxy(hintxloc, hintyloc, 1f);
            gobjHintPopup.transform.position = new Vector3(convx, convy, hintlayer);
            gobjHintPopup.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjHintPopup.SetActive(false);
            texturehintpopup2 = Resources.Load<Texture2D>("messagebox_new2");
            gobjHintPopup2 = new GameObject();
            gobjHintPopup2.name = "Hint Popup"; gobjHintPopup2.AddComponent<SpriteRenderer>(); gobjHintPopup2.GetComponent<SpriteRenderer>().sprite = new Sprite();
            SpritePivot = new Vector2(.5f, .5f);
            SpriteRect = new Rect(0, 0, texturehintpopup2.width, texturehintpopup2.height);
            gobjHintPopup2.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturehintpopup2, SpriteRect, SpritePivot, 1f);
            hintxloc = wxsize / 2;
            hintyloc = wysize - texturecabinet.height / 2 - 60;
            convertscreentodisplayxy(hintxloc, hintyloc, 1f);
            gobjHintPopup2.transform.position = new Vector3(convx, convy, hintlayer);
            gobjHintPopup2.transform.localScale = new Vector3(1f, 1f, 0f);
            gobjHintPopup2.SetActive(false);


            // Eighteen icon textures fill slots 0 to 17, with the bones picture loaded into slots
            // 10, 13 and 16. They are loaded before createiconobjects runs.
            textureicon[0] = Resources.Load<Texture2D>("icon_question");
            textureicon[1] = Resources.Load<Texture2D>("icon_pincursed");
            textureicon[2] = Resources.Load<Texture2D>("icon_pin");
            textureicon[3] = Resources.Load<Texture2D>("icon_coin");
            textureicon[4] = Resources.Load<Texture2D>("icon_pinspirit");
            textureicon[5] = Resources.Load<Texture2D>("icon_swap");
            textureicon[6] = Resources.Load<Texture2D>("icon_skip");
            textureicon[7] = Resources.Load<Texture2D>("icon_pintake");
            textureicon[8] = Resources.Load<Texture2D>("icon_time");
            textureicon[9] = Resources.Load<Texture2D>("icon_timecursed");
            textureicon[10] = Resources.Load<Texture2D>("icon_bones");
            textureicon[11] = Resources.Load<Texture2D>("icon_coins");
            textureicon[12] = Resources.Load<Texture2D>("icon_pindouble");
            textureicon[13] = Resources.Load<Texture2D>("icon_bones");
            textureicon[14] = Resources.Load<Texture2D>("icon_lessanswers");
            textureicon[15] = Resources.Load<Texture2D>("icon_moreanswers");
            textureicon[16] = Resources.Load<Texture2D>("icon_bones");
            textureicon[17] = Resources.Load<Texture2D>("icon_gametoken");

            createiconobjects();

            // The pin head texture is loaded just before createpinheadobjects runs.
            texturepinhead = Resources.Load<Texture2D>("pin_lifeprestab");
            createpinheadobjects();


            // The `as` cast yields null, not an exception, if VoodooGUI is missing or is not a
            // GUISkin. voodooskin can therefore be null after the pass.
            voodooskin = Resources.Load("VoodooGUI") as GUISkin;
        }
        // Set outside the if, so it is true after the first full pass and on every later call. It
        // is never reached when a load inside the block throws.
        alreadyinit = true;
    }

}
