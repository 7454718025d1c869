/*
 * Builds the swinging-card menus for choosing a question category and a game length, and draws the
 * two dolls with their pins and life markers, plus the player-name and stats text. Each menu
 * builder first clears old cards with initremoveframes and sets gamestate. It then claims frame
 * slots one at a time with getframeindex and fills the shared per-frame arrays (status, timers,
 * positions, anchor, distances, scale, alpha, action) before placing the sprite and text objects
 * for that slot. addclutter and initframeswing run only after every card of a menu exists. Each
 * card carries a frameaction constant naming its role, and category and length cards also store a
 * frameindex.
 */
using UnityEngine;
using UnityEngine.Purchasing; 


public partial class maingame : MonoBehaviour, IStoreListener {

/// <summary>
/// Builds one page of the category list: it filters the menu tables into the catlist arrays, then
/// lays out a title card, up to catlistshowmax category cards starting at catlistPos, a Cancel
/// card, and More or Back cards when other pages exist.
/// </summary>
void initcatlist2menu() {
     
     initremoveframes();
     
     
     // Rebuilds the catlist from scratch on every call, copying in source order each catMenu entry
     // whose ID matches catlistID. For example, with catMenuIDs {3,5,3} and catlistID 3, entries 0
     // and 2 go to slots 0 and 1 and catlistCount ends at 2. The catlist arrays must hold every
     // match.
     catlistCount = 0;
     int i = 0;
     for (i = 0; i < catMenuCount; i++) {
          if (catMenuIDs[i] == catlistID) {
               catlistName[catlistCount] = catMenuNames[i];
               catlistLink[catlistCount] = catMenuLinks[i];
               catlistCat[catlistCount] = catMenuCats[i];
               catlistCount++;
          }
     }
     
     // The state changes before any card is built, so the swing started at the end belongs to this
     // menu.
     gamestate = gamestatecatlist2;
     int tempdoll = 0;
     int tempframe = 0;
     
     // Setup Title Card
     
     i = getframeindex();
     // getframeindex supplies the slot; every field used below is overwritten here, so nothing
     // left over from a previous card in that slot carries into this one.
     framestatus[i] = 1;
     framedroptime[i] = framedroptimeset;
     frametimer[i] = framedroptimeset;
     framexloc[i] = wxsize / 2f;
     frameyloc[i] = 175f;
     // Random.Range with integer arguments excludes the upper bound, so the title's y lands
     // between 175 and 206.
     frameyloc[i] += UnityEngine.Random.Range(0,32);
     framezloc[i] = framelayer - 10f;
     framexlocfinal[i] = framexloc[i];
     // The derived values follow fixed formulas: anchor y is always minus frameswinglength, x
     // distance is 0, and y distance equals the start y. For example, with y 200 and swing length
     // 100, final y is 100, anchor y is -100 and ydist is 200.
     frameylocfinal[i] = frameyloc[i] - frameswinglength;
     frameanchorxloc[i] = framexloc[i];
     frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
     framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
     frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
     framexscale[i] = 1f;
     frameyscale[i] = 1f;
     framealpha[i] = 1f;
     frameaction[i] = frameactiontitle; 
     
     // convertscreentodisplayxy returns its result through convx and convy, which must be read
     // straight after the call. The text sits 0.1 closer on z so it draws over its card.
     convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
     // The object is placed at framelayer, while the card's own depth is kept separately in
     // framezloc.
     gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
     gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
     
     
     pv = new Vector2(0.5f, 0.5f);
     // The sprite covers the whole texture, with its pivot at the centre and one pixel per unit; a
     // new Sprite is created on every build.
     loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
     gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1f);
     // A z scale of 0 flattens the card, which is only ever drawn as a 2D sprite.
     gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);

     
     addframerotation(i);
     
     TextMesh thistext = gobjFramesText[i].GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJbasefontsize;
     // Both font values are cast to int, so any fractional part of OBJfontsize is dropped.
     thistext.characterSize = (int) OBJfontsize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = "Select question Category";

     gobjFrames[i].SetActive(true);
     gobjFramesText[i].SetActive(true);

     // Setup question categories

     int hxoff;
     int hyoff;
     // The page starts at catlistPos; tempdoll walks forward through the catlist while tempframe
     // counts the cards placed on screen.
     int stemp = catlistPos;
     tempdoll = stemp;
     for(tempframe=0;tempframe<catlistshowmax;tempframe++){
          // Cards fill a grid column by column: hxoff is the column (tempframe / 2) and hyoff is
          // the row (tempframe % 2). For example, tempframe 3 goes to column 1, row 1.
          hxoff = tempframe / 2;
          hyoff = tempframe % 2; 
          
          i = getframeindex();
          framestatus[i] = 1;
          // frameindex records which catlist entry this card shows, which ties a chosen card back
          // to catlistName, catlistLink and catlistCat.
          frameindex[i] = tempdoll; 
          framedroptime[i] = framedroptimeset;
          frametimer[i] = framedroptimeset;
          // The layout depends on the total catlistCount, not on how many cards this page holds.
          // Two entries or fewer share one centred column; up to four use columns at centre ±250;
          // more use columns at centre -450, +0 and +450. With wxsize 1920 those last three are
          // 510, 960 and 1410.
          if(catlistCount <= 2){
               framexloc[i] = wxsize/2f;
               framexloc[i] += UnityEngine.Random.Range(0,50);
               // The two rows sit at 350 and 625, each pushed down by 0–49 pixels at random. The x
               // position gets the same jitter.
               frameyloc[i] = 350 + hyoff * 275;
               frameyloc[i] += UnityEngine.Random.Range(0,50);
          }
          else if(catlistCount <= 4){
               framexloc[i] = wxsize/2f - 250f + hxoff * 500;
               framexloc[i] += UnityEngine.Random.Range(0,50);
               frameyloc[i] = 350 + hyoff * 275;
               frameyloc[i] += UnityEngine.Random.Range(0,50);
          }
          else{
               framexloc[i] = wxsize/2f - 450f + hxoff * 450;
               framexloc[i] += UnityEngine.Random.Range(0,50);
               frameyloc[i] = 350 + hyoff * 275;
               frameyloc[i] += UnityEngine.Random.Range(0,50);
          }
          // Later cards get a larger framezloc, 2 apart, so overlapping cards keep a stable order.
          framezloc[i] = framelayer + tempframe*2;
          framexlocfinal[i] = framexloc[i];
          frameylocfinal[i] = frameyloc[i] - frameswinglength;
          frameanchorxloc[i] = framexloc[i];
          frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
          framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
          frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
          framexscale[i] = 1f;
          frameyscale[i] = 1f;
          framealpha[i] = 1f;
          frameaction[i] = frameactionselectcatlist2; 
          
          convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
          gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
          gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
          
          addframerotation(i);

          // The link value picks the card face: 999 and 777 each select their own texture, and any
          // other value uses the frametypecatmore texture.
          if(catlistLink[tempdoll] == 999) {
               pv = new Vector2(0.5f, 0.5f);
               loc = new Rect(0, 0, textureframes[frametypecatplay].width, textureframes[frametypecatplay].height);
               gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatplay], loc, pv, 1f);
               gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
          } 
          else if(catlistLink[tempdoll] == 777) {
               pv = new Vector2(0.5f, 0.5f);
               loc = new Rect(0, 0, textureframes[frametypecatcomingsoon].width, textureframes[frametypecatcomingsoon].height);
               gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatcomingsoon], loc, pv, 1f);
               gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
          } 
          else {     
               pv = new Vector2(0.5f, 0.5f);
               loc = new Rect(0, 0, textureframes[frametypecatmore].width, textureframes[frametypecatmore].height);
               gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatmore], loc, pv, 1f);
               gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
          }

          thistext = gobjFramesText[i].GetComponent<TextMesh>();
          thistext.fontSize = (int) OBJbasefontsize;
          thistext.characterSize = (int) OBJfontsize;
          thistext.alignment = TextAlignment.Center;
          thistext.text = catlistName[tempdoll];

          gobjFrames[i].SetActive(true);
          gobjFramesText[i].SetActive(true);

          // The loop can stop before catlistshowmax cards are placed, either at the end of the
          // catlist array or at catlistCount. For example, with 7 entries, catlistPos 6 and a page
          // size of 6, only one category card appears.
          tempdoll++;
          if(tempdoll >= catlistName.Length) {
               break;
          }
          if(tempdoll >= catlistCount) {
               break;
          }
     }
     // Setup Cancel Card
     
     i = getframeindex();
     // Cancel is centred at y 950 with no random offset. Its z of framelayer + 20 keeps it apart
     // from the category cards.
     framestatus[i] = 1;
     framedroptime[i] = framedroptimeset;
     frametimer[i] = framedroptimeset;
     framexloc[i] = wxsize / 2f;
     frameyloc[i] = 950f;
     framezloc[i] = framelayer + 20f;
     framexlocfinal[i] = framexloc[i];
     frameylocfinal[i] = frameyloc[i] - frameswinglength;
     frameanchorxloc[i] = framexloc[i];
     frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
     framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
     frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
     framexscale[i] = 1f;
     frameyscale[i] = 1f;
     framealpha[i] = 1f;
     // This action differs from the game-length menu's Cancel, so each menu's Cancel is told apart
     // by its own constant.
     frameaction[i] = frameactioncatlist2done; 
     
     convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
     gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
     gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
     
     
     pv = new Vector2(0.5f, 0.5f);
     loc = new Rect(0, 0, textureframes[frametypecatdone].width, textureframes[frametypecatdone].height);
     gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatdone], loc, pv, 1f);
     gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
     
     thistext = gobjFramesText[i].GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJbasefontsize;
     thistext.characterSize = (int) OBJfontsize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = "Cancel";

     gobjFrames[i].SetActive(true);
     gobjFramesText[i].SetActive(true);

     // More Button
     
     if((catlistPos + catlistshowmax) < catlistCount) {
          
          // A More card is added only when entries remain past this page. For example, with
          // catlistPos 0, a page size of 6 and 8 entries, 6 < 8 and the card appears.
          i = getframeindex();
          framestatus[i] = 1;
          framedroptime[i] = framedroptimeset;
          frametimer[i] = framedroptimeset;
          // The card is placed one texture width left of rightedge, at y 900 plus 0–49 of jitter.
          framexloc[i] = rightedge - textureframes[frametypemore].width;
          frameyloc[i] = 900f;
          frameyloc[i] += UnityEngine.Random.Range(0,50);
          framezloc[i] = framelayer + 20f;
          framexlocfinal[i] = framexloc[i];
          frameylocfinal[i] = frameyloc[i] - frameswinglength;
          frameanchorxloc[i] = framexloc[i];
          frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
          framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
          frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
          framexscale[i] = 1f;
          frameyscale[i] = 1f;
          framealpha[i] = 1f;
          frameaction[i] = frameactioncatlist2more;
     
          convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
          gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
          gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
          
          pv = new Vector2(0.5f, 0.5f);
          loc = new Rect(0, 0, textureframes[frametypemore].width, textureframes[frametypemore].height);
          gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypemore], loc, pv, 1f);
          gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
          
          thistext = gobjFramesText[i].GetComponent<TextMesh>();
          thistext.fontSize = (int) OBJbasefontsize;
          thistext.characterSize = (int) OBJfontsize;
          thistext.alignment = TextAlignment.Center;
          thistext.text = "More";
          
          gobjFrames[i].SetActive(true);
          gobjFramesText[i].SetActive(true);
     }
     
     // Back Button
     
     if(catlistPos != 0) {
          
               // A Back card appears only when the page does not start at entry 0. It is placed
               // one texture width right of leftedge, mirroring the More card.
               i = getframeindex();
               framestatus[i] = 1;
               framedroptime[i] = framedroptimeset;
               frametimer[i] = framedroptimeset;
               framexloc[i] = leftedge + textureframes[frametypeback].width; 
               frameyloc[i] = 900f;
               frameyloc[i] += UnityEngine.Random.Range(0,50);
               framezloc[i] = framelayer + 20f;
               framexlocfinal[i] = framexloc[i];
               frameylocfinal[i] = frameyloc[i] - frameswinglength;
               frameanchorxloc[i] = framexloc[i];
               frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
               framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
               frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
               framexscale[i] = 1f;
               frameyscale[i] = 1f;
               framealpha[i] = 1f;
               frameaction[i] = frameactioncatlist2back;
          
               convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
               gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
               gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
               
               pv = new Vector2(0.5f, 0.5f);
               loc = new Rect(0, 0, textureframes[frametypeback].width, textureframes[frametypeback].height);
               gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeback], loc, pv, 1f);
               gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
               
               thistext = gobjFramesText[i].GetComponent<TextMesh>();
               thistext.fontSize = (int) OBJbasefontsize;
               thistext.characterSize = (int) OBJfontsize;
               thistext.alignment = TextAlignment.Center;
               thistext.text = "Back";
               
               gobjFrames[i].SetActive(true);
               gobjFramesText[i].SetActive(true);
     }
     
     // These two calls come last so that the clutter and the swing start from a complete set of
     // cards.
     addclutter();
     
     initframeswing();
	
}
/// <summary>
/// Builds the game-length menu on the same pattern as the category menu, with a fixed title, a
/// short option and a long option stacked in one centred column, and a Cancel card; there is no
/// paging.
/// </summary>
void initgamelengthmenu() {
     
     initremoveframes();
     
     
     
     gamestate = gamestategamelength;
    int i = getframeindex();
     framestatus[i] = 1;
     framedroptime[i] = framedroptimeset;
     frametimer[i] = framedroptimeset;
     framexloc[i] = wxsize / 2f;
     frameyloc[i] = 175f;
     frameyloc[i] += UnityEngine.Random.Range(0,32);
     framezloc[i] = framelayer - 10f;
     framexlocfinal[i] = framexloc[i];
     frameylocfinal[i] = frameyloc[i] - frameswinglength;
     frameanchorxloc[i] = framexloc[i];
     frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
     framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
     frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
     framexscale[i] = 1f;
     frameyscale[i] = 1f;
     framealpha[i] = 1f;
     frameaction[i] = frameactiontitle; 
     
     convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
     gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
     gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
     
     
     pv = new Vector2(0.5f, 0.5f);
     loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
     gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1f);
     gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);

     
     addframerotation(i);
     
     TextMesh thistext = gobjFramesText[i].GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJbasefontsize;
     thistext.characterSize = (int) OBJfontsize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = "Select Game Length";

     gobjFrames[i].SetActive(true);
     gobjFramesText[i].SetActive(true);

     
     // length
     int tempframe = 0;
     
     tempframe = 0;
     // With tempframe 0, hyoff is 0, so the short option sits in the upper row at 350–399 and the
     // long option lands in the row 275 lower.
     int hyoff = tempframe % 2;

     i = getframeindex();
     framestatus[i] = 1;
     // frameindex 0 marks the short option and 1 the long option.
     frameindex[i] = 0; 
     framedroptime[i] = framedroptimeset;
     frametimer[i] = framedroptimeset;
     framexloc[i] = wxsize/2f;
     framexloc[i] += UnityEngine.Random.Range(0,50);
     frameyloc[i] = 350 + hyoff * 275;
     frameyloc[i] += UnityEngine.Random.Range(0,50);
     framezloc[i] = framelayer + tempframe*2;
     framexlocfinal[i] = framexloc[i];
     frameylocfinal[i] = frameyloc[i] - frameswinglength;
     frameanchorxloc[i] = framexloc[i];
     frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
     framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
     frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
     framexscale[i] = 1f;
     frameyscale[i] = 1f;
     framealpha[i] = 1f;
     // The short card is selectable only when pinsactiveshort is 1. Otherwise it gets the title's
     // action and a "(coming soon)" line, while keeping the same texture.
     if(pinsactiveshort == 1){
          frameaction[i] = frameactionselectgamelength0; 
     }
     else {
          frameaction[i] = frameactiontitle; 
     }
     convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
     gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
     gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
     addframerotation(i);
     pv = new Vector2(0.5f, 0.5f);
     loc = new Rect(0, 0, textureframes[frametypecatmore].width, textureframes[frametypecatmore].height);
     gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatmore], loc, pv, 1f);
     gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
     thistext = gobjFramesText[i].GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJbasefontsize;
     thistext.characterSize = (int) OBJfontsize;
     thistext.alignment = TextAlignment.Center;
     if(pinsactiveshort == 1){
          thistext.text = "Short Game\n5 Pins";
     }
     else {
          thistext.text = "Short Game\n5 Pins\n(coming soon)";
     }
     gobjFrames[i].SetActive(true);
     gobjFramesText[i].SetActive(true);
     
     tempframe = 1;
     hyoff = tempframe % 2;
     
     i = getframeindex();
     framestatus[i] = 1;
     frameindex[i] = 1; 
     framedroptime[i] = framedroptimeset;
     frametimer[i] = framedroptimeset;
     framexloc[i] = wxsize/2f;
     framexloc[i] += UnityEngine.Random.Range(0,50);
     frameyloc[i] = 350 + hyoff * 275;
     frameyloc[i] += UnityEngine.Random.Range(0,50);
     framezloc[i] = framelayer + tempframe*2;
     framexlocfinal[i] = framexloc[i];
     frameylocfinal[i] = frameyloc[i] - frameswinglength;
     frameanchorxloc[i] = framexloc[i];
     frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
     framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
     frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
     framexscale[i] = 1f;
     frameyscale[i] = 1f;
     framealpha[i] = 1f;
     // The long option is always given its selectable action, whatever pinsactiveshort holds.
     frameaction[i] = frameactionselectgamelength1; 
     convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
     gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
     gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
     addframerotation(i);
     pv = new Vector2(0.5f, 0.5f);
     loc = new Rect(0, 0, textureframes[frametypecatmore].width, textureframes[frametypecatmore].height);
     gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatmore], loc, pv, 1f);
     gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
     thistext = gobjFramesText[i].GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJbasefontsize;
     thistext.characterSize = (int) OBJfontsize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = "Long Game\n9 Pins";

     gobjFrames[i].SetActive(true);
     gobjFramesText[i].SetActive(true);
     
     // Setup Cancel Card
     
     i = getframeindex();
     framestatus[i] = 1;
     framedroptime[i] = framedroptimeset;
     frametimer[i] = framedroptimeset;
     framexloc[i] = wxsize / 2f;
     frameyloc[i] = 950f;
     framezloc[i] = framelayer + 20f;
     framexlocfinal[i] = framexloc[i];
     frameylocfinal[i] = frameyloc[i] - frameswinglength;
     frameanchorxloc[i] = framexloc[i];
     frameanchoryloc[i] = frameylocfinal[i] - frameyloc[i];
     framexdist[i] = framexlocfinal[i] - frameanchorxloc[i];
     frameydist[i] = frameylocfinal[i] - frameanchoryloc[i];
     framexscale[i] = 1f;
     frameyscale[i] = 1f;
     framealpha[i] = 1f;
     // This Cancel uses the game-length constant, not the category list's.
     frameaction[i] = frameactiongamelengthdone; 
     
     convertscreentodisplayxy(framexloc[i],frameyloc[i],1f);
     gobjFrames[i].transform.position = new Vector3(convx,convy,framelayer);
     gobjFramesText[i].transform.position = new Vector3(convx,convy,framelayer-0.1f);
     
     
     pv = new Vector2(0.5f, 0.5f);
     loc = new Rect(0, 0, textureframes[frametypecatdone].width, textureframes[frametypecatdone].height);
     gobjFrames[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypecatdone], loc, pv, 1f);
     gobjFrames[i].transform.localScale = new Vector3(1f,1f,0f);
     
     thistext = gobjFramesText[i].GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJbasefontsize;
     thistext.characterSize = (int) OBJfontsize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = "Cancel";

     gobjFrames[i].SetActive(true);
     gobjFramesText[i].SetActive(true);

     addclutter();
     
     initframeswing();
}
/// <summary>
/// Rewrites the name text from gamedata.UserName with fixed font settings; turnonplayername calls
/// it, so the name is refreshed each time it is shown.
/// </summary>
void updateplayername() {
     
     TextMesh thistext = gobjPlayerNameText.GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJfont1questionsize;
     thistext.characterSize = (int) OBJfont1basesize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = gamedata.UserName;
}
void turnonplayername() {
     updateplayername();
     // The name is placed relative to background slot 2: x is bgxloc[2] + playernamexloc - 960.
     // For example, with bgxloc[2] 960 and playernamexloc 100, x is 100.
     float hxloc = bgxloc[2]+playernamexloc-960f;
     float hyloc = bgyloc[2]+playernameyloc;
     convertscreentodisplayxy(hxloc,hyloc,1f);
     // infolayer - 0.1 puts the name just in front of the info layer.
     gobjPlayerNameText.transform.position = new Vector3(convx,convy,infolayer-0.1f);
     gobjPlayerNameText.SetActive(true);
}
void turnoffplayername() {
     gobjPlayerNameText.SetActive(false);
}
/// <summary>
/// Draws both dolls, their pins and the pin life markers. checkpins runs first, before the pin
/// counts, ids and offsets below are read.
/// </summary>
void drawinfo() {
     
     checkpins();
     
     // Dolls
     convertscreentodisplayxy(dollsxloc[0],dollsyloc[0],1f);
     gobjDolls[0].transform.position = new Vector3(convx,convy,dollslayer);
     gobjDolls[0].SetActive(true);
     
     
     int i;
     // Each of the 16 pin slots on both dolls is hidden first, skipping slots never created, so
     // that pins dropped since the last draw do not stay visible.
     for (i = 0; i < 16; i++) {
          if (gobjPins[0, i] != null) {
               gobjPins[0, i].SetActive(false);
          }
          if (gobjPins[1, i] != null) {
               gobjPins[1, i].SetActive(false);
          }
     }
     
     for (i = 0; i < drawyoupins; i++) {
          // Pin objects are created the first time a slot is used and reused on later calls.
          if (gobjPins[0, i] == null) {
               gobjPins[0, i] = new GameObject();
               gobjPins[0, i].name = "Doll 0 Pin";
               gobjPins[0, i].AddComponent <SpriteRenderer>();
               gobjPins[0, i].GetComponent < SpriteRenderer>().sprite = new Sprite();
          }
          pv = new Vector2(0.5f, 0.5f);
          // The rectangle is always sized from texturepins[0], so every pin texture is cut to that
          // size.
          loc = new Rect(0, 0, texturepins[0].width, texturepins[0].height);
          var tempid = youidvals[i];
          // youpinimage remembers the texture id last applied to each slot, so a new Sprite is
          // created only when the id changes.
          if (youpinimage[i] != tempid) {
               gobjPins[0, i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepins[tempid], loc, pv, 1f);
               youpinimage[i] = tempid;
          }
               
          // The player's pins are measured from the doll's right edge leftward, and upward from
          // its bottom edge. Texture width and height are ints, so an odd width of 301 gives a
          // half-width of 150.
          float hxloc =dollsxloc[0] + texturedolls[0].width/2 - youlocsvals[i,0];
          float hyloc = dollsyloc[0] - texturedolls[0].height/2 + youlocsvals[i,1];
          convertscreentodisplayxy(hxloc,hyloc,1f);
          // z drops by 0.01 per unit of y offset, so pins placed higher on the doll draw closer.
          gobjPins[0, i].transform.position = new Vector3(convx,convy,pinslayer-youlocsvals[i,1]*0.01f);
       
          // A negative x scale mirrors the player's pins, matching their right-to-left offsets.
          gobjPins[0, i].transform.localScale = new Vector3(-1, 1, 0);
          gobjPins[0, i].SetActive(true);
     }
     // Dolls
     convertscreentodisplayxy(dollsxloc[1],dollsyloc[1],1f);
     gobjDolls[1].transform.position = new Vector3(convx,convy,dollslayer);
     gobjDolls[1].SetActive(true);
     
     for (i = 0; i < drawopppins; i++) {
          if (gobjPins[1, i] == null) {
               gobjPins[1, i] = new GameObject();
               gobjPins[1, i].name = "Doll 1 Pin";
               gobjPins[1, i].AddComponent < SpriteRenderer>();
               gobjPins[1, i].GetComponent < SpriteRenderer>().sprite = new Sprite();
          }
          pv = new Vector2(0.5f, 0.5f);
          loc = new Rect(0, 0, texturepins[0].width, texturepins[0].height);
          var tempid = oppidvals[i];
          if (opppinimage[i] != tempid) {
               gobjPins[1, i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepins[tempid], loc, pv, 1f);
               opppinimage[i] = tempid;
          }
          
          // The opponent's pins are measured from the doll's left edge rightward, and they keep a
          // normal scale.
          float hxloc =dollsxloc[1] - texturedolls[1].width/2 + opplocsvals[i,0] ;
          float hyloc = dollsyloc[1] - texturedolls[1].height/2 + opplocsvals[i,1] ;
          convertscreentodisplayxy(hxloc,hyloc,1f);
          gobjPins[1, i].transform.position = new Vector3(convx,convy,pinslayer-opplocsvals[i,1]*0.01f);
          
          gobjPins[1, i].transform.localScale = new Vector3(1, 1, 0);
          gobjPins[1, i].SetActive(true);
     }


     // Nine life markers per side are hidden, and then currentgamewinpins minus pins earned are
     // shown. For example, with 5 win pins and youpins 2, markers 0–2 light up. When pins earned
     // reach the win count, the loop does not run and none are shown.
     for (i = 0; i < 9; i++) {
          gobjPinLife[i, 0].SetActive(false);
          gobjPinLife[i, 1].SetActive(false);
     }
     for (i = 0; i < (currentgamewinpins - youpins); i++) {
          gobjPinLife[i, 0].SetActive(true);
     }
     for (i = 0; i < (currentgamewinpins - opppins); i++) {
          gobjPinLife[i, 1].SetActive(true);
     }
}
/// <summary>
/// Plays a sound, zeroes gamedata.Hints1, shows a one-button alert with no coin award, and then
/// saves, so the cleared hint value is written to storage.
/// </summary>
void resetgamehints() {
     playsound(7);
     gamedata.Hints1 = 0;
     alerttitle = "Reset";
     alertmessage = "Game Hints have been reset.";
     alertbutton = "Done";
     alertcoins=0; 
     initalertmessage();
     savedata();
}


/// <summary>
/// Writes coins, skips, swaps and tokens into the four stats texts with matching font settings.
/// </summary>
void updateplayerstats() {
     TextMesh thistext = gobjStatsText1.GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJfont1questionsize;
     thistext.characterSize = (int) OBJfont1basesize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = ""+coins;

    thistext = gobjStatsText2.GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJfont1questionsize;
     thistext.characterSize = (int) OBJfont1basesize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = ""+skips;

    thistext = gobjStatsText3.GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJfont1questionsize;
     thistext.characterSize = (int) OBJfont1basesize;
     thistext.alignment = TextAlignment.Center;
     thistext.text = ""+swaps;

    thistext = gobjStatsText4.GetComponent<TextMesh>();
     thistext.fontSize = (int) OBJfont1questionsize;
     thistext.characterSize = (int) OBJfont1basesize;
     thistext.alignment = TextAlignment.Center;
     // Any nonzero unlimitedtokens replaces the token count with "UNL".
     if(unlimitedtokens==0) {
          thistext.text = ""+tokens;
     }
     else {
          thistext.text = "UNL";
     }
}
void turnonplayerstats() {
     
}


}
