/*
 * Builds the play menu as a set of hanging frames and turns a tap on any ready frame into the
 * matching menu action. initplaymenu claims frame slots one at a time from getframeindex and fills
 * the shared per-slot arrays (status, timers, position, swing targets, scale, alpha, action code),
 * then sets the sprite and label and activates the objects. checkframesclicked walks those same
 * arrays on a release event, hit-tests frames with status 2 and dispatches on frameaction,
 * covering action codes for many screens besides this one, such as options, the doll shelf, lists,
 * purchases and settings. The transition helpers clear the frames and rebuild either the main menu
 * or the play menu, and clearframes hides every slot directly.
 */
using UnityEngine;

using System.Xml.Serialization;
using System.IO;
using UnityEngine.Advertisements;

using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour,IStoreListener{
	

/// <summary>
/// Every entry below follows the same recipe: claim a slot, mark it status 1, start its drop
/// timers, place it, derive its swing values, assign its action code, create its sprite, set its
/// label and activate both objects. This method is also reached from several taps in
/// checkframesclicked, such as findtoplay, genlistdone and the category back button on a random
/// start, so it always starts by calling initremoveframes.
/// </summary>
private void initplaymenu(){
		initremoveframes();
		gamestate = gamestateplaymenu;

		// title frame
		int frame = getframeindex();
		// Status 1 is not tappable: checkframesclicked only reacts to status 2, so a new frame
		// ignores taps until other code moves it on.
		framestatus [frame] = 1;
		// The drop time and the running timer start equal, both at framedroptimeset.
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		// Positions here are in the menu's screen units. convertscreentodisplayxy turns them into
		// display coordinates further down.
		framexloc[frame] = wxsize/2.0f;
		frameyloc[frame] = 175.0f;
		// Random.Range with int arguments excludes the upper bound, so this jitter is a whole
		// number from 0 to 31 and the drops don't line up.
		frameyloc[frame] += UnityEngine.Random.Range(0,32);
		// framezloc differs per frame: -20 for the title, +2, +4, +6 or +8 for the rows by height,
		// and +20 for Done. The transform positions below use framelayer for every frame instead.
		framezloc[frame] = framelayer-20.0f;
		framexlocfinal[frame]=framexloc[frame];
		// The final position sits frameswinglength above the start, with the same x.
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		// With frameswinglength 100 and a start y of 190, the final y is 90, frameanchoryloc is
		// 90-190 = -100, and frameydist below is 90-(-100) = 190. framexdist is always 0 here
		// because the final x and the anchor x both copy framexloc.
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactiontitle;

		// The call writes its result into the fields convx and convy, so it must run before the
		// two positions below read them.
		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		// The label shares the frame's x and y but is offset by -0.1 in z, so text and sprite
		// never sit at the same depth.
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		// loc covers the whole texture, so the sprite is the full frame image.
		loc=new Rect(0,0,textureframes[frametypetitle].width,textureframes[frametypetitle].height);                          
		// A new sprite is created with its pivot at the centre (pv) and 1 pixel per unit, so the
		// sprite's size in world units equals the texture's pixel size.
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1.0f);
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
		// The Done frame further down is the only entry that skips this call.
		addframerotation(frame);

		TextMesh textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		// Both casts truncate to whole numbers, so a fractional OBJfontsize loses its fraction
		// before it becomes characterSize.
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Play Options";
		// The frame and its label are activated only after the position, sprite and text are all
		// set.
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// random opponent frame
		frame = getframeindex();
		framestatus [frame] = 1;
		// Left column: 400 units left of centre. For these entries the random jitter is added to x
		// instead of y.
		framexloc[frame] = wxsize/2.0f-400.0f;
		frameyloc[frame] = 325.0f;
		framexloc[frame] += UnityEngine.Random.Range(0,32);
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		// Depth rises by 2 for each row down: +2 for the 325 row, +4 for 525, +6 for 725 and +8
		// for 925.
		framezloc[frame] = framelayer+2.0f;
		framexlocfinal[frame]=framexloc[frame];
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactionrandom;

		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc=new Rect(0,0,textureframes[frametypeplay].width,textureframes[frametypeplay].height);                          
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeplay], loc, pv, 1.0f);
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
		addframerotation(frame);

		textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Random Opponent";
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// social challenge frame
		if(gamedata.FBLoggedIn){
			frame = getframeindex();
			framestatus [frame] = 1;
			framexloc[frame] = wxsize/2.0f-400.0f;
			frameyloc[frame] = 525.0f;
			framexloc[frame] += UnityEngine.Random.Range(0,32);
			framedroptime[frame] = framedroptimeset;
			frametimer[frame] = framedroptimeset;
			framezloc[frame] = framelayer+4.0f;
			framexlocfinal[frame]=framexloc[frame];
			frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
			frameanchorxloc[frame]=framexloc[frame];
			frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
			framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
			frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
			framexscale[frame] = 1.0f;
			frameyscale[frame] = 1.0f;
			framealpha [frame] = 1.0f;
			frameaction[frame]=frameactionchallengeFB;

			convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
			gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
			gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
			pv = new Vector2(0.5f,0.5f);
			// This is the only row that uses the frametypefb texture. The other option rows use
			// frametypeplay.
			loc=new Rect(0,0,textureframes[frametypefb].width,textureframes[frametypefb].height);                          
			gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypefb], loc, pv, 1.0f);
			gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
			addframerotation(frame);

			textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
			textmesh.fontSize = (int)OBJbasefontsize;
			textmesh.characterSize = (int)OBJfontsize;
			textmesh.alignment = TextAlignment.Center;
			textmesh.text = "Challenge";
			gobjFrames[frame].SetActive(true);
			gobjFramesText [frame].SetActive(true);
		}

		// challenge friend frame
		frame = getframeindex();
		framestatus [frame] = 1;
		framexloc[frame] = wxsize/2.0f-400.0f;
		frameyloc[frame] = 725.0f;
		framexloc[frame] += UnityEngine.Random.Range(0,32);
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		framezloc[frame] = framelayer+6.0f;
		framexlocfinal[frame]=framexloc[frame];
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactionchallengefriend;

		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc=new Rect(0,0,textureframes[frametypeplay].width,textureframes[frametypeplay].height);                          
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeplay], loc, pv, 1.0f);
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
		addframerotation(frame);

		textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Challenge Friend";
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// active games frame
		frame = getframeindex();
		framestatus [frame] = 1;
		// Right column: 400 units right of centre, in the same 325 row as Random Opponent.
		framexloc[frame] = wxsize/2.0f+400.0f;
		frameyloc[frame] = 325.0f;
		framexloc[frame] += UnityEngine.Random.Range(0,32);
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		framezloc[frame] = framelayer+2.0f;
		framexlocfinal[frame]=framexloc[frame];
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactionactivegames;

		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc=new Rect(0,0,textureframes[frametypeplay].width,textureframes[frametypeplay].height);                          
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeplay], loc, pv, 1.0f);
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
		addframerotation(frame);

		textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Active Games";
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// manage friends frame
		frame = getframeindex();
		framestatus [frame] = 1;
		// Right column, 725 row, level with Challenge Friend and at the same depth.
		framexloc[frame] = wxsize/2.0f+400.0f;
		frameyloc[frame] = 725.0f;
		framexloc[frame] += UnityEngine.Random.Range(0,32);
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		framezloc[frame] = framelayer+6.0f;
		framexlocfinal[frame]=framexloc[frame];
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactionmanagefriends;

		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc=new Rect(0,0,textureframes[frametypeplay].width,textureframes[frametypeplay].height);                          
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeplay], loc, pv, 1.0f);
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
		addframerotation(frame);

		textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Manage Friends";
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// find friends frame
		frame = getframeindex();
		framestatus [frame] = 1;
		// Bottom of the left column at 925, with the deepest row offset, +8.
		framexloc[frame] = wxsize/2.0f-400.0f;
		frameyloc[frame] = 925.0f;
		framexloc[frame] += UnityEngine.Random.Range(0,32);
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		framezloc[frame] = framelayer+8.0f;
		framexlocfinal[frame]=framexloc[frame];
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactionfindfriend;

		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc=new Rect(0,0,textureframes[frametypeplay].width,textureframes[frametypeplay].height);                          
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeplay], loc, pv, 1.0f);
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);
		addframerotation(frame);

		textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Find Friends";
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// done frame
		frame = getframeindex();
		framestatus [frame] = 1;
		// The Done frame is pinned at x = frameswinglength near the left edge, with no random
		// jitter, so it lands in the same place each time.
		framexloc[frame] = frameswinglength;
		frameyloc[frame] = 950.0f;
		framedroptime[frame] = framedroptimeset;
		frametimer[frame] = framedroptimeset;
		framezloc[frame] = framelayer+20.0f;
		framexlocfinal[frame]=framexloc[frame];
		frameylocfinal[frame]=frameyloc[frame]-frameswinglength;
		frameanchorxloc[frame]=framexloc[frame];
		frameanchoryloc[frame]=frameylocfinal[frame]-frameyloc[frame];
		framexdist[frame]=framexlocfinal[frame]-frameanchorxloc[frame];
		frameydist[frame]=frameylocfinal[frame]-frameanchoryloc[frame];
		framexscale[frame] = 1.0f;
		frameyscale[frame] = 1.0f;
		framealpha [frame] = 1.0f;
		frameaction[frame]=frameactionplaydone;

		convertscreentodisplayxy(framexloc[frame],frameyloc[frame],1.0f);
		gobjFrames[frame].transform.position= new Vector3(convx, convy, framelayer);
		gobjFramesText[frame].transform.position= new Vector3(convx, convy, framelayer-0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc=new Rect(0,0,textureframes[frametypedone].width,textureframes[frametypedone].height);                          
		gobjFrames[frame].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv, 1.0f);
		// Unlike the other entries, no addframerotation call follows for this frame.
		gobjFrames[frame].transform.localScale = new Vector3(1.0f,1.0f, 0);

		textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
		textmesh.fontSize = (int)OBJbasefontsize;
		textmesh.characterSize = (int)OBJfontsize;
		textmesh.alignment = TextAlignment.Center;
		textmesh.text = "Done";
		gobjFrames[frame].SetActive(true);
		gobjFramesText [frame].SetActive(true);

		// The clutter frames are added after the menu frames. checkframesclicked skips any frame
		// whose action is frameactionclutter, so clutter never takes a tap.
		addclutter();
		// initframeswing runs last, once every frame, menu and clutter alike, has its values set.
		initframeswing();
	}

/// <summary>
/// x and y are compared directly against framexloc and frameyloc, the same screen units the frames
/// were placed in. The box size comes from the renderer's bounds.
/// </summary>
private void checkframesclicked(float x, float y){
		// Only a fire1 release or a release event counts, so a press alone never triggers an
		// action.
		if((mouseeventtype==mouseeventtypefire1up)||(mouseeventtype==mouseeventtyperelease)){
			// Slots are scanned from index 0 upward and the break at the end stops at the first
			// hit, so where boxes overlap the lowest index wins.
			for (int frame = 0; frame < maxframes; frame++) {
				if((framestatus[frame]==2)&&(frameaction[frame]!=frameactionclutter)){
					float left, right, bottom, top;
					// The default box is centred on the frame. A 300-wide frame at x 500 spans 350
					// to 650.
					float size = gobjFrames[frame].GetComponent<Renderer>().bounds.size.x;
					left = framexloc[frame]-size/2.0f;
					right = framexloc[frame]+size/2.0f;
					size = gobjFrames[frame].GetComponent<Renderer>().bounds.size.y;
					bottom = frameyloc[frame]-size/2.0f;
					top = frameyloc[frame]+size/2.0f;
					// Doll frames use an uneven box, the sprite trimmed on each side about its
					// pivot (0.61, 0.57), instead of the full sprite.
					if(frameaction[frame]==frameactionselectdoll){
						// Doll box example: width 200 at x 500 gives left 400 and right 560, and
						// height 300 at y 400 gives bottom 301 and top 541.
						size = gobjFrames[frame].GetComponent<Renderer>().bounds.size.x;
						left = framexloc[frame]-size*0.5f;
						right = framexloc[frame]+size*0.3f;
						size = gobjFrames[frame].GetComponent<Renderer>().bounds.size.y;
						bottom = frameyloc[frame]-size*0.33f;
						top = frameyloc[frame]+size*0.47f;
					}
					// The comparisons are strict, so a point exactly on an edge misses.
					if((x>left)&&(x<right)&&(y>bottom)&&(y<top)){
						// mouseeventtype is reset to 0, which matches neither release type tested
						// above.
						mouseeventtype=0;
						// The sound plays before dispatch, so it plays even when a token check
						// below returns early.
						playsound(soundidbones);
						if(frameaction[frame]==frameactionoptionsdone){
							inittransitionoptionstomainmenu();
						}
						else if(frameaction[frame]==frameactionstatsdone){
							inittransitionstatstomainmenu();
						}
						else if(frameaction[frame]==frameactionsavegame){
							inittransitionsavegame();
						}
						else if(frameaction[frame]==frameactionlogout){
							reportlogout();
						}
						else if(frameaction[frame]==frameactionresethints){
							resetgamehints();
						}
						else if(frameaction[frame]==frameactiondollstoredone){
							initclosedollshelf();
						}
						else if(frameaction[frame]==frameactiondollstoremore){
							// Paging back wraps around the catalogue. With maxdollmodels 20 and
							// maxdollframes 6, a currentshelfdoll of 2 becomes -4 and then 16. The
							// selection is reset to 999 before the shelf art is redrawn.
							currentshelfdoll-=maxdollframes;
							if(currentshelfdoll<0){
								currentshelfdoll+=maxdollmodels;
							}
							dollframeselected=999;
							updateshelfdollart();
						}
						else if(frameaction[frame]==frameactiondollstoreback){
							// Paging forward wraps the other way. 18 plus 6 is 24, which reaches
							// 20, so it becomes 4.
							currentshelfdoll+=maxdollframes;
							if(currentshelfdoll>=maxdollmodels){
								currentshelfdoll-=maxdollmodels;
							}
							dollframeselected=999;
							updateshelfdollart();
						}
						else if(frameaction[frame]==frameactionselectdoll){
							// framelocked 0 selects the doll as CurrentDoll, and 2 opens the
							// special-doll info. Any other value is treated as purchasable and
							// opens the purchase info for that doll.
							if(framelocked[frame]==0){
								CurrentDoll=frameitem[frame];
								updatemyshelfdollart();
							}
							else if(framelocked[frame]==2){
								initinfospecialdoll();
							}
							else{
								PurchaseDoll=frameitem[frame];
								updatepurchasedollart();
								initinfopurchasedoll();
							}
						}
						else if(frameaction[frame]==frameactionrename){
							initinforename();
						}
						else if(frameaction[frame]==frameactionfindfriend){
							initfindfriend();
						}
						else if(frameaction[frame]==frameactionselectgamelist){
							inittransitionselectgame(frameindex[frame]);
						}
						else if(frameaction[frame]==frameactionselectcompgame){
							inittransitionselectcompgame(frameindex[frame]);
						}
						else if(frameaction[frame]==frameactionfriendlistdone){
							inittransitionplaylisttoplay();
						}
						else if(frameaction[frame]==frameactionfriendlistmore){
							// Paging forward is clamped so the last page stays full. With
							// listCount 23 and listshowmax 10, a listPos of 10 would become 20 but
							// is set to 13, so the page shows entries 13 to 22.
							listPos+=listshowmax;
							if(listPos>listCount-listshowmax){
								listPos=listCount-listshowmax;
							}
							initfriendlistmenu();
						}
						else if(frameaction[frame]==frameactionfriendlistback){
							// Paging back is floored at 0 before the list is rebuilt.
							listPos-=listshowmax;
							if(listPos<0){
								listPos=0;
							}
							initfriendlistmenu();
						}
						else if(frameaction[frame]==frameactionfindtoplay){
							initplaymenu();
						}
						else if(frameaction[frame]==frameactionfindfriendmore){
							// This uses the same clamp as the friend list above, but rebuilds the
							// find menu instead.
							listPos+=listshowmax;
							if(listPos>listCount-listshowmax){
								listPos=listCount-listshowmax;
							}
							initfindmenu();
						}
						else if(frameaction[frame]==frameactionfindfriendback){
							listPos-=listshowmax;
							if(listPos<0){
								listPos=0;
							}
							initfindmenu();
						}
						else if(frameaction[frame]==frameactionaddfindfriend){
							// frameindex holds the row's index into the list being shown, and it
							// is passed on to the handler.
							initaddfindfriend(frameindex[frame]);
						}
						else if(frameaction[frame]==frameactionactivegames){
							loadactivegameslist();
						}
						else if(frameaction[frame]==frameactioncompletegames){
							loadcompletegameslist();
						}
						else if(frameaction[frame]==frameactiongamelistdone){
							inittransitiongamelisttoplay();
						}
						else if(frameaction[frame]==frameactiongamelistmore){
							// No upper bound is applied to gamelistPos here. Only the back action
							// below floors it at 0.
							gamelistPos+=gamelistshowmax;
							initgamelistmenu();
						}
						else if(frameaction[frame]==frameactiongamelistback){
							gamelistPos-=gamelistshowmax;
							if(gamelistPos<0){
								gamelistPos=0;
							}
							initgamelistmenu();
						}
						else if(frameaction[frame]==frameactioncompletedgamelistdone){
							inittransitioncomplist();
						}
						else if(frameaction[frame]==frameactioncompletedgamelistmore){
							// complistPos follows the same pattern: forward is unbounded here, and
							// back is floored at 0.
							complistPos+=complistshowmax;
							initcompletedgamelistmenu();
						}
						else if(frameaction[frame]==frameactioncompletedgamelistback){
							complistPos-=complistshowmax;
							if(complistPos<0){
								complistPos=0;
							}
							initcompletedgamelistmenu();
						}
						else if(frameaction[frame]==frameactionplaydone){
							inittransitionplaytomainmenu();
						}
						else if(frameaction[frame]==frameactiongenlistdone){
							initplaymenu();
						}
						else if(frameaction[frame]==frameactiongenlistmore){
							// Both genlist page actions rebuild from the stored genlisttext,
							// genlistaction and genliststarttype. Neither direction is bounded at
							// this point.
							genlistPos+=genlistshowmax;
							initgenlistmenu(genlisttext,genlistaction,genliststarttype);
						}
						else if(frameaction[frame]==frameactiongenlistback){
							genlistPos-=genlistshowmax;
							initgenlistmenu(genlisttext,genlistaction,genliststarttype);
						}
						else if(frameaction[frame]==frameactioncatlist2done){
							// A catBackIDs value of 999 marks a top-level category. There, the
							// back button leaves the category list and returns to wherever
							// gamestarttype says the game started from. If gamestarttype matches
							// none of the four cases, nothing happens. Otherwise it climbs to the
							// parent category and restarts at the first page.
							if(catBackIDs[catlistID]==999){
								if(gamestarttype==gamestarttyperandom){
									initplaymenu();
								}
								else if(gamestarttype==gamestarttypeFB){
									initremoveframes();
									initgenlistFB();
								}
								else if(gamestarttype==gamestarttypefriend){
									initremoveframes();
									initgenlistFriends();
								}
								else if(gamestarttype==gamestarttypeagain){
									initremoveframes();
									initcompletedgamelistmenu();
								}
							}
							else{
								catlistPos=0;
								catlistID=catBackIDs[catlistID];
								initcatlist2menu();
							}
						}
						else if(frameaction[frame]==frameactioncatlist2more){
							catlistPos+=catlistshowmax;
							initcatlist2menu();
						}
						else if(frameaction[frame]==frameactioncatlist2back){
							catlistPos-=catlistshowmax;
							if(catlistPos<0){
								catlistPos=0;
							}
							initcatlist2menu();
						}
						else if(frameaction[frame]==frameactionselectcatlist2){
							// A catlistLink value of 999 marks a leaf: its category is stored in
							// catselected and the game-length menu opens. A value of 777 does
							// nothing. Any other value is a subcategory ID to open from its first
							// page.
							if(catlistLink[frameindex[frame]]==999){
								catselected=catlistCat[frameindex[frame]];
								initgamelengthmenu();
							}
							else if(catlistLink[frameindex[frame]]!=777){
								catlistPos=0;
								catlistID=catlistLink[frameindex[frame]];
								initcatlist2menu();
							}
						}
						else if(frameaction[frame]==frameactionselectgamelength0){
							// The two length options call the same start with catselected and a
							// second argument: 5 for option 0 and 9 for option 1.
							inittransitionstartgame(catselected,5);
						}
						else if(frameaction[frame]==frameactionselectgamelength1){
							inittransitionstartgame(catselected,9);
						}
						else if(frameaction[frame]==frameactiongamelengthdone){
							// Backing out of the length menu reopens the current category list
							// from its first page. catlistID is left unchanged.
							catlistPos=0;
							initcatlist2menu();
						}
						else if(frameaction[frame]==frameactiontestlogin){
							initremoveframes();
							initlogin();
						}
						else if(frameaction[frame]==frameactiontestlogin2){
							// The frames and splash are cleared first. Then the typed name in
							// strinputname is written to both DeviceID and DevicePassword before
							// handlenewloginRM runs.
							initremoveframes();
							clearsplash();
							gamedata.DeviceID=strinputname;
							gamedata.DevicePassword=strinputname;
							handlenewloginRM();
						}
						else if(frameaction[frame]==frameactionpurchase10){
							// Each coin purchase action maps one-to-one to a pack constant passed
							// to initpurchasecoinsinfo. The token actions below do the same
							// through initpurchasetokensinfo.
							initpurchasecoinsinfo(purchasecoins10);
						}
						else if(frameaction[frame]==frameactionpurchase20){
							initpurchasecoinsinfo(purchasecoins20);
						}
						else if(frameaction[frame]==frameactionpurchase25){
							initpurchasecoinsinfo(purchasecoins25);
						}
						else if(frameaction[frame]==frameactionpurchase50){
							initpurchasecoinsinfo(purchasecoins50);
						}
						else if(frameaction[frame]==frameactionpurchase100){
							initpurchasecoinsinfo(purchasecoins100);
						}
						else if(frameaction[frame]==frameactionpurchase400){
							initpurchasecoinsinfo(purchasecoins400);
						}
						else if(frameaction[frame]==frameactionpurchase1000){
							initpurchasecoinsinfo(purchasecoins1000);
						}
						else if(frameaction[frame]==frameactionpurchase50new){
							initpurchasecoinsinfo(purchasenewcoins50);
						}
						else if(frameaction[frame]==frameactionpurchase100new){
							initpurchasecoinsinfo(purchasenewcoins100);
						}
						else if(frameaction[frame]==frameactionpurchase200new){
							initpurchasecoinsinfo(purchasenewcoins200);
						}
						else if(frameaction[frame]==frameactionpurchase800new){
							initpurchasecoinsinfo(purchasenewcoins800);
						}
						else if(frameaction[frame]==frameactionpurchase2000new){
							initpurchasecoinsinfo(purchasenewcoins2000);
						}
						else if(frameaction[frame]==frameactionpurchasetokens5){
							initpurchasetokensinfo(purchasetokens5);
						}
						else if(frameaction[frame]==frameactionpurchasetokens25){
							initpurchasetokensinfo(purchasetokens25);
						}
						else if(frameaction[frame]==frameactionpurchasetokens100){
							initpurchasetokensinfo(purchasetokens100);
						}
						else if(frameaction[frame]==frameactionsubscribe){
							initinfosubscribe();
						}
						else if(frameaction[frame]==frameactionpurchaseremoveads){
							initinforemoveads();
						}
						else if(frameaction[frame]==frameactionpurchasetokensunlimited){
							initinfounlimitedtokens();
						}
						else if(frameaction[frame]==frameactionvideoad){
							InitVideoAd();
						}
						else if(frameaction[frame]==frameactiongameready){
							// The plaques are removed before loadgame runs.
							removeplaques();
							loadgame();
						}
						else if(frameaction[frame]==frameactionchallengefriend){
							// If no tokens are available, this returns before initremoveframes, so
							// the current menu stays on screen. The sound has already played and
							// the event has been cleared.
							if(!checktokensavailable()){
								return;
							}
							initremoveframes();
							initgenlistFriends();
						}
						else if(frameaction[frame]==frameactionmanagefriends){
							initremoveframes();
							initgenlistFriends2();
						}
						else if(frameaction[frame]==frameactionsubmitcode){
							initinfosubmitcode();
						}
						else if(frameaction[frame]==frameactionhelp){
							infohelpscreen=0;
							initinfohelp();
						}
						else if(frameaction[frame]==frameactionfeedback){
							initinfofeedback();
						}
						else if(frameaction[frame]==frameactionchallengeFB){
							if(!checktokensavailable()){
								return;
							}
							initremoveframes();
							// The Challenge path removes the frames and calls FBUpdateFriends. It
							// sets no gamestarttype here, unlike the Random Opponent path below.
							FBUpdateFriends();
						}
						else if(frameaction[frame]==frameactionrandom){
							if(!checktokensavailable()){
								return;
							}
							initremoveframes();
							// gamestarttype is set before moving to category selection, because
							// the category back button reads it to decide which screen to return
							// to.
							gamestarttype=gamestarttyperandom;
							inittransitionselectcat(frameindex[frame]);
						}
						else if(frameaction[frame]==frameactionselectFBfriend){
							inittransitionselectcat(frameindex[frame]);
						}
						else if(frameaction[frame]==frameactionselectfriend){
							inittransitionselectcat(frameindex[frame]);
						}
						else if(frameaction[frame]==frameactionremovefriend){
							initremovefriend(frameindex[frame]);
						}
						else{
							// The settings toggles share this branch. Sound, music and auto pins
							// flip a gamedata flag, rewrite the label to match, and persist the
							// change with savedata.
							TextMesh textmesh;
							if(frameaction[frame]==frameactionsound){
								gamedata.soundflag=!gamedata.soundflag;
								textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
								if(gamedata.soundflag){
									textmesh.text = "Sound: ON";
								}
								else{
									textmesh.text = "Sound: OFF";
								}
								savedata();
							}
							else if(frameaction[frame]==frameactionmusic){
								gamedata.musicflag=!gamedata.musicflag;
								textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
								if(gamedata.musicflag){
									textmesh.text = "Music: ON";
								}
								else{
									textmesh.text = "Music: OFF";
								}
								savedata();
							}
							else if(frameaction[frame]==frameactionacceptchallengeson){
								// Tapping the 'on' action enables challenges and swaps the frame's
								// action to 'off', so the next tap reverses it. These two report
								// to other code instead of calling savedata.
								acceptchallenges=1;
								frameaction[frame]=frameactionacceptchallengesoff;
								textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
								textmesh.text = "Allow Random\nChallengers: ON";
								reportacceptchallengeson();
							}
							else if(frameaction[frame]==frameactionacceptchallengesoff){
								acceptchallenges=0;
								frameaction[frame]=frameactionacceptchallengeson;
								textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
								textmesh.text = "Allow Random\nChallengers: OFF";
								reportacceptchallengesoff();
							}
							else if(frameaction[frame]==frameactionautopins){
								gamedata.autopins=!gamedata.autopins;
								textmesh = gobjFramesText [frame].GetComponent<TextMesh>();
								if(gamedata.autopins){
									textmesh.text = "Auto Pins: ON";
								}
								else{
									textmesh.text = "Auto Pins: OFF";
								}
								savedata();
							}
						}
						// The break ends the scan after one handled frame, even when the handler
						// has just rebuilt every frame.
						break;
					}
				}
			}
		}
	}

/// <summary>
/// The three transitions to the main menu run the same order: remove frames, draw the main menu
/// background, set the state, then add the plaques.
/// </summary>
private void inittransitionoptionstomainmenu(){
		initremoveframes();
		initbgmainmenu();
		gamestate=gamestatemainmenu;
		initmainmenuplaques();
	}

private void inittransitionstatstomainmenu(){
		initremoveframes();
		initbgmainmenu();
		gamestate=gamestatemainmenu;
		initmainmenuplaques();
	}

/// <summary>
/// This draws the play menu background and then rebuilds the menu. initplaymenu itself calls
/// initremoveframes first.
/// </summary>
private void inittransitionplaylisttoplay(){
		initbgplaymenu();
		initplaymenu();
	}

/// <summary>
/// This only removes the frames. The background and gamestate are left as they are.
/// </summary>
private void clearplaymenu(){
		initremoveframes();
	}

private void inittransitionplaytomainmenu(){
		initremoveframes();
		initbgmainmenu();
		gamestate=gamestatemainmenu;
		initmainmenuplaques();
	}

/// <summary>
/// Every slot is reset regardless of its current status. The frame, label and rope objects are
/// deactivated directly, and status 0 keeps checkframesclicked from hit-testing any of them.
/// </summary>
private void clearframes(){
		for (int frame = 0; frame < maxframes; frame++) {
			framestatus[frame]=0;
			gobjFrames[frame].SetActive(false);
			gobjFramesText[frame].SetActive(false);
			gobjRope[frame].SetActive(false);
		}
	}

}
