/*
 * Builds the hanging-frame menus for picking a friend and picking a game, plus two single LOGIN
 * frames, and runs the pendulum swing that animates each frame on its rope. Every builder takes a
 * slot from getframeindex, fills that slot in the shared per-slot arrays (status, location,
 * anchor, scale, alpha, action), makes a sprite from textureframes, sets the slot's TextMesh text
 * and then activates the objects. The two list builders page through their data from listPos or
 * gamelistPos, lay entries out three to a row, and add a Done frame, plus More and Back frames
 * only when there is something to page to. They finish with addclutter and then initframeswing,
 * which reaches only slots whose framestatus is nonzero and gives each a random starting phase.
 * From then on animframeswing advances each angle and drawframeswing turns it into positions,
 * reading convx and convy right after each convertscreentodisplayxy call.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener{
	// =========================================================
	private void initfriendlistmenu() {
		// initremoveframes runs before this method takes any slot, and gamestate is switched to
		// the friend list state before the title frame is built.
		initremoveframes();
		gamestate = gamestatefriendlist;
		int tem3 = getframeindex();
		// Setting framestatus to 1 is what lets initframeswing, at the end of this method, find
		// this slot; a slot left at 0 is never swung.
		framestatus[tem3] = 1;
		framedroptime[tem3] = framedroptimeset;
		frametimer[tem3] = framedroptimeset;
		// The title is centred horizontally, with y at 175 plus 0 to 31, because integer
		// Random.Range excludes its upper bound.
		framexloc[tem3] = wxsize / 2;
		frameyloc[tem3] = 175;
		frameyloc[tem3] += UnityEngine.Random.Range(0,32);
		framezloc[tem3] = (framelayer -10);
		// The final x equals the start x and the anchor x equals both, so framexdist comes out 0.
		// drawframeswing later rebuilds framexloc and frameyloc from the anchor values, so once a
		// swing step is drawn, the anchor decides where the frame hangs.
		framexlocfinal[tem3] = framexloc[tem3];
		frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
		frameanchorxloc[tem3] = framexloc[tem3];
		frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
	    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
	    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
	    framexscale[tem3] = 1.0f;
		frameyscale[tem3] = 1.0f;
		framealpha[tem3] = 1.0f;
		frameaction[tem3] = frameactiontitle;
		// convertscreentodisplayxy hands back its result through the shared convx and convy
		// fields, so they are read on the next lines before any other call can overwrite them.
		convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
        // This first placement uses framelayer for z. drawframeswing uses framezloc instead, so
        // the depth set in framezloc only applies once a swing step is drawn.
        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
        pv = new Vector2(0.5f, 0.5f); 
        loc = new Rect(0f, 0f, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
        // Sprite.Create with a centred pivot and 1 pixel per unit gives the sprite a world size
        // equal to the texture's pixel size.
        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv,1);
        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
        int tem1,tem2;
        TextMesh textref = gobjFramesText[tem3].GetComponent<TextMesh>();
		textref.fontSize = (int)OBJbasefontsize;
		textref.characterSize = (int)OBJfontsize;
		textref.alignment = TextAlignment.Center;
		textref.text = "Who will you Curse ?";
        // ---
        gobjFrames[tem3].SetActive(true);
        gobjFramesText[tem3].SetActive(true);
		int evenrow, row;
		// tem4 walks listName from listPos, so a page shows entries listPos up to listPos +
		// listshowmax - 1, cut short at listCount. If listPos is already at or past listCount, no
		// entry frames are made, but the Done frame still is.
		int tem4 = listPos;
		for(tem2 = tem1 = 0 ; tem1 < listshowmax ; tem1++) {
			if(tem4 >= listCount) break;
			// Entries fill three columns left to right, then start the next row. For tem1 = 4,
			// evenrow is 1 and row is 1, so x starts at 500 + 450 = 950 and y at 325 + 250 = 575,
			// each then jittered by 0 to 54.
			evenrow = tem1 % 3;
			row = (tem1 / 3);
			tem3 = getframeindex();
			framestatus[tem3] = 1;
			framedroptime[tem3] = framedroptimeset;
			frametimer[tem3] = framedroptimeset;
			// frameindex records the list position tem4 that this frame shows, not its place on
			// the page.
			frameindex[tem3] = tem4;	
			framexloc[tem3] = 500 + (evenrow * 450);
		  	framexloc[tem3] += UnityEngine.Random.Range(0, 55);
		  	frameyloc[tem3] = 325 + (row * 250);
		  	frameyloc[tem3] += UnityEngine.Random.Range(0, 55);
			// z steps by 2 per entry, so no two entries on one page share a depth. Done, More and
			// Back use framelayer + 20 and the title uses framelayer - 10.
			framezloc[tem3] = framelayer + (tem1 * 2);
	  		framexlocfinal[tem3] = framexloc[tem3];
			frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
			frameanchorxloc[tem3] = framexloc[tem3];
			frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
		    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
		    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
		    framexscale[tem3] = 1.0f;
			frameyscale[tem3] = 1.0f;
			framealpha[tem3] = 1.0f;
			frameaction[tem3] = frameactionselectplaylist;
			convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
	        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
	        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
	        pv = new Vector2(0.5f, 0.5f); 
	        loc = new Rect(0f, 0f, textureframes[6].width, textureframes[6].height);
	        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[6], loc, pv,1);
	        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
	        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
			textref.fontSize = (int)OBJbasefontsize;
			textref.characterSize = (int)OBJfontsize;
			textref.alignment = TextAlignment.Center;
			// The caption is the raw listName entry for this list position.
			textref.text = listName[tem4];
			// ---
	        gobjFrames[tem3].SetActive(true);
	        gobjFramesText[tem3].SetActive(true);
			tem4 += 1;
		}
		// ---
        // done
		tem3 = getframeindex();
		framestatus[tem3] = 1;
		framedroptime[tem3] = framedroptimeset;
		frametimer[tem3] = framedroptimeset;
		framexloc[tem3] = 1000;
		frameyloc[tem3] = 1080 - 250;
		framezloc[tem3] = framelayer + 20;
		framexlocfinal[tem3] = framexloc[tem3];
		frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
		frameanchorxloc[tem3] = framexloc[tem3];
		frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
	    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
	    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
	    framexscale[tem3] = 1.0f;
		frameyscale[tem3] = 1.0f;
		framealpha[tem3] = 1.0f;
		frameaction[tem3] = frameactionfriendlistdone;
		convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
        pv = new Vector2(0.5f, 0.5f); 
        loc = new Rect(0f, 0f, textureframes[frametypedone].width, textureframes[frametypedone].height);
        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv,1);
        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
		textref.fontSize = (int)OBJbasefontsize;
		textref.characterSize = (int)OBJfontsize;
		textref.alignment = TextAlignment.Center;
		textref.text = "Done";
		// ---
        gobjFrames[tem3].SetActive(true);
        gobjFramesText[tem3].SetActive(true);
        // ---
        if((listPos + listshowmax) < listCount) {
			tem3 = getframeindex();
			framestatus[tem3] = 1;
			framedroptime[tem3] = framedroptimeset;
			frametimer[tem3] = framedroptimeset;
			// More sits one texture width in from rightedge, at y 800 plus 0 to 49.
			framexloc[tem3] = rightedge - textureframes[frametypemore].width;
			frameyloc[tem3] = 800;
		  	frameyloc[tem3] += UnityEngine.Random.Range(0, 50);
			framezloc[tem3] = framelayer + 20;
	  		framexlocfinal[tem3] = framexloc[tem3];
			frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
			frameanchorxloc[tem3] = framexloc[tem3];
			frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
		    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
		    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
		    framexscale[tem3] = 1.0f;
			frameyscale[tem3] = 1.0f;
			framealpha[tem3] = 1.0f;
			frameaction[tem3] = frameactionfriendlistmore;
			convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
	        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
	        // The text z offset here is 1.0 rather than 0.1. Once a swing step draws this slot,
	        // drawframeswing replaces it with its own 0.2 offset.
	        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-1.0f);
	        pv = new Vector2(0.5f, 0.5f); 
	        loc = new Rect(0f, 0f, textureframes[frametypemore].width, textureframes[frametypemore].height);
	        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypemore], loc, pv,1);
	        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
	        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
			textref.fontSize = (int)OBJbasefontsize;
			textref.characterSize = (int)OBJfontsize;
			textref.alignment = TextAlignment.Center;
			textref.text = "More";
			// ---
	        gobjFrames[tem3].SetActive(true);
	        gobjFramesText[tem3].SetActive(true);
		}
		// ---
		if(listPos != 0) {
			tem3 = getframeindex();
			framestatus[tem3] = 1;
			framedroptime[tem3] = framedroptimeset;
			frametimer[tem3] = framedroptimeset;
			// Back sits one texture width in from leftedge, mirroring More on the other side.
			framexloc[tem3] = leftedge + textureframes[frametypeback].width;
			frameyloc[tem3] = 800;
		  	frameyloc[tem3] += UnityEngine.Random.Range(0, 50);
			framezloc[tem3] = framelayer + 20;
	  		framexlocfinal[tem3] = framexloc[tem3];
			frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
			frameanchorxloc[tem3] = framexloc[tem3];
			frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
		    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
		    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
		    framexscale[tem3] = 1.0f;
			frameyscale[tem3] = 1.0f;
			framealpha[tem3] = 1.0f;
			frameaction[tem3] = frameactionfriendlistback;
			convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
	        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
	        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
	        pv = new Vector2(0.5f, 0.5f); 
	        loc = new Rect(0f, 0f, textureframes[frametypeback].width, textureframes[frametypeback].height);
	        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeback], loc, pv,1);
	        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
	        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
			textref.fontSize = (int)OBJbasefontsize;
			textref.characterSize = (int)OBJfontsize;
			textref.alignment = TextAlignment.Center;
			textref.text = "Back";
			// ---
	        gobjFrames[tem3].SetActive(true);
	        gobjFramesText[tem3].SetActive(true);
		}
		// ---
		addclutter();
		initframeswing();
	}	// end function initfriendlistmenu ------------------------
	// ---------------------------------------------------------
	private void initgamelistmenu() {
		// Follows the same pattern as the friend list, but uses the game list paging fields and
		// gamestategamelist, and rotates frames through addframerotation.
		initremoveframes();
		gamestate = gamestategamelist;
		int tem3 = getframeindex();
		framestatus[tem3] = 1;
		framedroptime[tem3] = framedroptimeset;
		frametimer[tem3] = framedroptimeset;
		framexloc[tem3] = wxsize / 2;
		frameyloc[tem3] = 175;
		frameyloc[tem3] += UnityEngine.Random.Range(0,32);
		framezloc[tem3] = (framelayer -10);
		framexlocfinal[tem3] = framexloc[tem3];
		frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
		frameanchorxloc[tem3] = framexloc[tem3];
		frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
	    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
	    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
	    framexscale[tem3] = 1.0f;
		frameyscale[tem3] = 1.0f;
		framealpha[tem3] = 1.0f;
		frameaction[tem3] = frameactiontitle;
		convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
        pv = new Vector2(0.5f, 0.5f); 
        loc = new Rect(0f, 0f, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv,1);
        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
        // Unlike the friend list, the title and each game entry go through addframerotation once
        // their sprite and scale are set.
        addframerotation(tem3);
        int tem1,tem2;
        TextMesh textref = gobjFramesText[tem3].GetComponent<TextMesh>();
		textref.fontSize = (int)OBJbasefontsize;
		textref.characterSize = (int)OBJfontsize;
		textref.alignment = TextAlignment.Center;
		textref.text = "Select game to play";
        // ---
        gobjFrames[tem3].SetActive(true);
        gobjFramesText[tem3].SetActive(true);
        // ---
        int evenrow, row;
		// tem4 pages through the game arrays from gamelistPos, for at most gamelistshowmax
		// entries.
		int tem4 = gamelistPos;
		for(tem2 = tem1 = 0 ; tem1 < gamelistshowmax ; tem1++) {
			if(tem4 >= gamelistCount) break;
			evenrow = tem1 % 3;
			row = (tem1 / 3);
			tem3 = getframeindex();
			framestatus[tem3] = 1;
			framedroptime[tem3] = framedroptimeset;
			frametimer[tem3] = framedroptimeset;
			frameindex[tem3] = tem4;	
			// Columns are centred on the screen. Column 1 starts at wxsize / 2, and columns 0 and
			// 2 start 475 to the left and right of it, before 0 to 49 of jitter. Rows are 260
			// apart, starting at 350, with 0 to 74 of jitter.
			framexloc[tem3] = ((wxsize / 2) - 475) + (evenrow * 475);
		  	framexloc[tem3] += UnityEngine.Random.Range(0, 50);
		  	frameyloc[tem3] = 350 + (row * 260);
		  	frameyloc[tem3] += UnityEngine.Random.Range(0, 75);
			framezloc[tem3] = framelayer + (tem1 * 2);
	  		framexlocfinal[tem3] = framexloc[tem3];
			frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
			frameanchorxloc[tem3] = framexloc[tem3];
			frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
		    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
		    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
		    framexscale[tem3] = 1.0f;
			frameyscale[tem3] = 1.0f;
			framealpha[tem3] = 1.0f;
			frameaction[tem3] = frameactionselectgamelist;
			convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
	        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
	        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
	        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
			textref.fontSize = (int)OBJbasefontsize;
			textref.characterSize = (int)OBJfontsize;
			textref.alignment = TextAlignment.Center;
			// A gamelistReady value of 0 picks the not-ready texture and the waiting caption; any
			// other value picks the ready texture. Both captions put gamelistOppName and
			// gamelistCat on lines of their own.
			if(gamelistReady[tem4] == 0) {
				pv = new Vector2(0.5f, 0.5f); 
		        loc = new Rect(0f, 0f, textureframes[frametypegamenotready].width, textureframes[frametypegamenotready].height);
		        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypegamenotready], loc, pv,1);
		        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
				textref.text = "Waiting for\n" + gamelistOppName[tem4] + "\n"
					+ gamelistCat[tem4];
			}
			else {
				pv = new Vector2(0.5f, 0.5f); 
		        loc = new Rect(0f, 0f, textureframes[frametypegameready].width, textureframes[frametypegameready].height);
		        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypegameready], loc, pv,1);
		        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
				textref.text = "Ready to Play\n" + gamelistOppName[tem4] + "\n"
					+ gamelistCat[tem4];
			}
			addframerotation(tem3);
			// ---
	        gobjFrames[tem3].SetActive(true);
	        gobjFramesText[tem3].SetActive(true);
			// ---
			tem4 += 1;
			// After tem4 moves on, the loop also stops at gamelistName.Length, so no later pass
			// starts with tem4 at or beyond that array's end, even if gamelistCount is larger.
			if(tem4 >= gamelistName.Length) break;
			if(tem4 >= gamelistCount) break;
		}
		// ---
		tem3 = getframeindex();
		framestatus[tem3] = 1;
		framedroptime[tem3] = framedroptimeset;
		frametimer[tem3] = framedroptimeset;
		framexloc[tem3] = 1000;
		// The game list's Done frame sits at y 950 (1080 - 130), lower than the friend list's 830.
		frameyloc[tem3] = 1080 - 130;
		framezloc[tem3] = framelayer + 20;
		framexlocfinal[tem3] = framexloc[tem3];
		frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
		frameanchorxloc[tem3] = framexloc[tem3];
		frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
	    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
	    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
	    framexscale[tem3] = 1.0f;
		frameyscale[tem3] = 1.0f;
		framealpha[tem3] = 1.0f;
		frameaction[tem3] = frameactiongamelistdone;
		convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
        pv = new Vector2(0.5f, 0.5f); 
        loc = new Rect(0f, 0f, textureframes[frametypedone].width, textureframes[frametypedone].height);
        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv,1);
        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
		textref.fontSize = (int)OBJbasefontsize;
		textref.characterSize = (int)OBJfontsize;
		textref.alignment = TextAlignment.Center;
		textref.text = "Done";
		// ---
        gobjFrames[tem3].SetActive(true);
        gobjFramesText[tem3].SetActive(true);
        // ---
        if((gamelistPos + gamelistshowmax) < gamelistCount) {
			tem3 = getframeindex();
			framestatus[tem3] = 1;
			framedroptime[tem3] = framedroptimeset;
			frametimer[tem3] = framedroptimeset;
			framexloc[tem3] = rightedge - textureframes[frametypemore].width;
			frameyloc[tem3] = 800;
		  	frameyloc[tem3] += UnityEngine.Random.Range(0, 50);
			framezloc[tem3] = framelayer + 20;
	  		framexlocfinal[tem3] = framexloc[tem3];
			frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
			frameanchorxloc[tem3] = framexloc[tem3];
			frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
		    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
		    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
		    framexscale[tem3] = 1.0f;
			frameyscale[tem3] = 1.0f;
			framealpha[tem3] = 1.0f;
			frameaction[tem3] = frameactiongamelistmore;
			convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
	        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
	        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
	        pv = new Vector2(0.5f, 0.5f); 
	        loc = new Rect(0f, 0f, textureframes[frametypemore].width, textureframes[frametypemore].height);
	        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypemore], loc, pv,1);
	        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
	        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
			textref.fontSize = (int)OBJbasefontsize;
			textref.characterSize = (int)OBJfontsize;
			textref.alignment = TextAlignment.Center;
			textref.text = "More";
			// ---
	        gobjFrames[tem3].SetActive(true);
	        gobjFramesText[tem3].SetActive(true);
        }

		// ---
		if(gamelistPos != 0) {
			tem3 = getframeindex();
			framestatus[tem3] = 1;
			framedroptime[tem3] = framedroptimeset;
			frametimer[tem3] = framedroptimeset;
			framexloc[tem3] = leftedge + textureframes[frametypeback].width;
			frameyloc[tem3] = 800;
		  	frameyloc[tem3] += UnityEngine.Random.Range(0, 50);
			framezloc[tem3] = framelayer + 20;
	  		framexlocfinal[tem3] = framexloc[tem3];
			frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
			frameanchorxloc[tem3] = framexloc[tem3];
			frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
		    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
		    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
		    framexscale[tem3] = 1.0f;
			frameyscale[tem3] = 1.0f;
			framealpha[tem3] = 1.0f;
			frameaction[tem3] = frameactiongamelistback;
			convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
	        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
	        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
	        pv = new Vector2(0.5f, 0.5f); 
	        loc = new Rect(0f, 0f, textureframes[frametypeback].width, textureframes[frametypeback].height);
	        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeback], loc, pv,1);
	        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
	        textref = gobjFramesText[tem3].GetComponent<TextMesh>();
			textref.fontSize = (int)OBJbasefontsize;
			textref.characterSize = (int)OBJfontsize;
			textref.alignment = TextAlignment.Center;
			textref.text = "Back";
			// ---
	        gobjFrames[tem3].SetActive(true);
	        gobjFramesText[tem3].SetActive(true);
		}
		// addclutter runs first, then initframeswing sets up the swing of every slot now marked in
		// use.
		addclutter();
		initframeswing();
	}	// end function initgamelistmenu -------------------------
	// -------------------------------------------------------
	private void inittransitionselectgame(int lind) {
		// Passes the list index unchanged to initinfogameinfo; no frames are built here.
		initinfogameinfo(lind);
	}
	// -------------------------------------------------------
	private void inittransitionselectcompgame(int lind) {
		// Passes the list index unchanged to initinfocompgameinfo.
		initinfocompgameinfo(lind);
	}
	// -------------------------------------------------------
	private void inittestlogin() {
		// Builds one LOGIN frame 150 in from the left edge at y 200. It does not call
		// initremoveframes, change gamestate or call addclutter, so it adds to whatever slots are
		// already in use.
		int tem3 = 0;
		tem3 = getframeindex();
		framestatus[tem3] = 1;
		framedroptime[tem3] = framedroptimeset;
		frametimer[tem3] = framedroptimeset;
		framexloc[tem3] = leftedge + 150;
		frameyloc[tem3] = 200;
		framezloc[tem3] = framelayer;
		framexlocfinal[tem3] = framexloc[tem3];
		// The anchor is derived exactly as in the menu builders, so this frame hangs and swings
		// the same way.
		frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
		frameanchorxloc[tem3] = framexloc[tem3];
		frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
	    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
	    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
	    framexscale[tem3] = 1.0f;
		frameyscale[tem3] = 1.0f;
		framealpha[tem3] = 1.0f;
		frameaction[tem3] = frameactiontestlogin;
		convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
        pv = new Vector2(0.5f, 0.5f); 
        // This frame uses textureframes[3] directly; inittestlogin2 uses textureframes[4].
        loc = new Rect(0f, 0f, textureframes[3].width, textureframes[3].height);
        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[3], loc, pv,1);
        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
        TextMesh textref = gobjFramesText[tem3].GetComponent<TextMesh>();
		textref.fontSize = (int)OBJbasefontsize;
		textref.characterSize = (int)OBJfontsize;
		textref.alignment = TextAlignment.Center;
		textref.text = "LOGIN";
        // ---
        gobjFrames[tem3].SetActive(true);
        gobjFramesText[tem3].SetActive(true);
		// ---
		initframeswing();
	}	// end function inittestlogin --------------------------------
	// ------------------------------------------------------------
	private void inittestlogin2() {
		// Mirrors inittestlogin: it sits 150 in from rightedge and carries the
		// frameactiontestlogin2 action instead.
		int tem3 = getframeindex();
		framestatus[tem3] = 1;
		framedroptime[tem3] = framedroptimeset;
		frametimer[tem3] = framedroptimeset;
		framexloc[tem3] = rightedge - 150;
		frameyloc[tem3] = 200;
		framezloc[tem3] = framelayer;
		framexlocfinal[tem3] = framexloc[tem3];
		frameylocfinal[tem3] = frameyloc[tem3] - frameswinglength;
		frameanchorxloc[tem3] = framexloc[tem3];
		frameanchoryloc[tem3] = frameylocfinal[tem3] - frameyloc[tem3];
	    framexdist[tem3] = framexlocfinal[tem3] - frameanchorxloc[tem3];
	    frameydist[tem3] = frameylocfinal[tem3] - frameanchoryloc[tem3];
	    framexscale[tem3] = 1.0f;
		frameyscale[tem3] = 1.0f;
		framealpha[tem3] = 1.0f;
		frameaction[tem3] = frameactiontestlogin2;
		convertscreentodisplayxy(framexloc[tem3],frameyloc[tem3],1.0f);
        gobjFrames[tem3].transform.position = new Vector3(convx, convy, framelayer);
        gobjFramesText[tem3].transform.position = new Vector3(convx, convy, framelayer-0.1f);
        pv = new Vector2(0.5f, 0.5f); 
        loc = new Rect(0f, 0f, textureframes[4].width, textureframes[4].height);
        gobjFrames[tem3].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[4], loc, pv,1);
        gobjFrames[tem3].transform.localScale = new Vector3(1.0f,1.0f,0);
        TextMesh textref = gobjFramesText[tem3].GetComponent<TextMesh>();
		textref.fontSize = (int)OBJbasefontsize;
		textref.characterSize = (int)OBJfontsize;
		textref.alignment = TextAlignment.Center;
		textref.text = "LOGIN";
        // ---
        gobjFrames[tem3].SetActive(true);
        gobjFramesText[tem3].SetActive(true);
		// ---
		initframeswing();
	}	// end function inittestlogin2 --------------------------------
	// -------------------------------------------------------
	private void clearsplash() {
		// Hides gobjIntro entries 0 to 4, so gobjIntro must hold at least five objects.
		for(int tem3 = 0 ; tem3 < 5 ; tem3++) gobjIntro[tem3].SetActive(false);
	}
	// -------------------------------------------------------
	private void initframeswing() {
		int tem3;
		// Visits every slot below maxframes and sets up only those with nonzero framestatus. It
		// resets every active slot, so frames that were already swinging also restart with a new
		// phase.
		for(tem3 = 0 ; tem3 < maxframes ; tem3++) {
			if(framestatus[tem3] == 0) continue;
			initframeswing2(tem3);
		}
	}
	// -------------------------------------------------------
	private void initframeswing2(int tem3) {
		// An angle of π/2 with zero velocity releases the pendulum from rest where sin is 1, so
		// the first step gets the strongest pull back.
		frameangle[tem3] = (float) (Math.PI / 2);
		frameangleVelocity[tem3] = 0.0f;
		// framediv ends up between 30 and 45. drawframeswing divides the angle by it, so a larger
		// divisor gives a smaller visible tilt: π/2 over 30 is about 0.052 rad, and over 45 about
		// 0.035 rad.
		framediv[tem3] = UnityEngine.Random.Range(0,16);
		framediv[tem3] += 30.0f;
		// Runs 0 to 299 animate-and-draw steps during setup, so frames start at different points
		// of their swing instead of moving in step. Every one of these steps uses the same
		// Time.deltaTime. If 0 steps are drawn, the frame keeps the position its builder gave it.
		int tem1 = UnityEngine.Random.Range(0,300);
		for(int tem2 = 0 ; tem2 < tem1 ; tem2++) {
			animframeswing(tem3);
			drawframeswing(tem3);
		}
	}	// end function initframeswing2 --------------------
	// --------------------------------------------
	void animframeswing(int fr)
	{
	  // win is the step size: 10 times deltaTime, with deltaTime capped at 0.05 so one slow frame
	  // can't make a step larger than 0.5. At 60 fps, win is about 0.167.
	  float win = 10;  // flap amount (5 to 15)
	  if(Time.deltaTime < 0.05f) win *= Time.deltaTime;
	    else win *= 0.05f;
	  // This is pendulum angular acceleration, −(g/L)·sin θ with g written as 981 and L as 1.0,
	  // scaled by 0.00001 to −0.00981·sin θ. At θ = π/2 with win 0.167, the velocity becomes about
	  // −0.00164 after one step.
	  float acceleration = (float) ((-0.00001 * 981 / 1.0) * Math.Sin(frameangle[fr]));
	  // Velocity is updated first, and the angle then moves by the new velocity (semi-implicit
	  // Euler), a symplectic step that keeps the swing amplitude roughly steady over many steps.
	  frameangleVelocity[fr] += (acceleration * win);
	  frameangle[fr] += (frameangleVelocity[fr] * win);
	}
	// -------------------------------------------------------
	void drawframeswing(int fr)
	{
	  // The physics angle is divided down by framediv, so the frame's displayed deflection stays
	  // at a few degrees.
	  float tem1 = frameangle[fr] / framediv[fr];

	  // The frame lies on a circle of radius frameswinglength around the anchor, with x from the
	  // sine and y from the cosine of the reduced angle. At angle 0 the frame sits exactly
	  // frameswinglength from the anchor in y, with no x offset.
	  framexloc[fr] =
	    frameanchorxloc[fr] + (float) (Math.Sin(tem1) * frameswinglength);
	  frameyloc[fr] =
	    frameanchoryloc[fr] + (float) (Math.Cos(tem1) * frameswinglength);
	  // The swung screen position is converted, and convx and convy are consumed by the four
	  // placements below before the anchor conversion overwrites them.
	  convertscreentodisplayxy(framexloc[fr],frameyloc[fr],1.0f);
      // The frame, its extra object (50 lower in display y), its text and its second text (offset
      // by -136, +41) are stacked in 0.1 steps of z starting from framezloc.
      gobjFrames[fr].transform.position = new Vector3(convx, convy, framezloc[fr]);
      gobjFramesExtra[fr].transform.position = new Vector3(convx, convy-50.0f, framezloc[fr]-0.1f);
      gobjFramesText[fr].transform.position = new Vector3(convx, convy, framezloc[fr]-0.2f);
      gobjFramesText2[fr].transform.position = new Vector3(convx-136, convy+41, framezloc[fr]-0.3f);
	  // The second conversion reuses convx and convy for the anchor point, where the rope is
	  // placed 0.1 behind the frame's z.
	  convertscreentodisplayxy(frameanchorxloc[fr],frameanchoryloc[fr],1.0f);
      gobjRope[fr].transform.position = new Vector3(convx, convy, framezloc[fr]+0.1f);
      // The rotation is reset before Rotate because Rotate adds to the current rotation; without
      // the reset, the rope's tilt would pile up on every draw.
      gobjRope[fr].transform.localRotation = Quaternion.identity;
      // Transform.Rotate takes degrees, so the radian angle times 1.5 is applied as degrees. An
      // angle of π/2 turns the rope by about 2.36°.
      gobjRope[fr].transform.Rotate(0,0,frameangle[fr] * 1.5f);
      gobjRope[fr].SetActive(true);
	}
}
