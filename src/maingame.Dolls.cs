using UnityEngine;

#if(UNITY_ANDROID || UNITY_IPHONE)
#endif

#if(UNITY_ANDROID || UNITY_IPHONE || BLACKBERRY || UNITY_METRO || UNITY_WINRT)
using UnityEngine.Purchasing;
#endif

public partial class maingame : MonoBehaviour, IStoreListener {

	private void handledigits() {
		int a;
		for (a=0;a<16;a++) {
			if (digitstatus[a] == 1) {
				float dx = (digitydist[a]/digittimeset) * Time.deltaTime;
				digityloc[a] += dx;
				dx = (digitxdist[a]/digittimeset) * Time.deltaTime;
				digitxloc[a] += dx;
				dx = 1 * Time.deltaTime;
				digittimer[a] -= dx;
				if (digittimer[a] < 0) {
					digitstatus[a] = 0;
					if (digittype[a] == digittypecoin1) {
						coins += 1;
						updateplayerstats();
						createeffect(-1,"coin_explode",digitxloc[a],digityloc[a],digitlayer);
						playsound(soundidcoins);
					}
					if (digittype[a] == digittypecoin5) {
						coins += 5;
						updateplayerstats();
						createeffect(-1,"coin_explode",digitxloc[a],digityloc[a],digitlayer);
						playsound(soundidcoins);
					}
					if (digittype[a] == digittypecoin25) {
						coins += 25;
						updateplayerstats();
						createeffect(-1,"coin_explode",digitxloc[a],digityloc[a],digitlayer);
						playsound(soundidcoins);
					}
					if (digittype[a] == digittypecoin100) {
						coins += 100;
						updateplayerstats();
						createeffect(-1,"coin_explode",digitxloc[a],digityloc[a],digitlayer);
						playsound(soundidcoins);
					}
					if (digittype[a] == digittypetoken) {
						updateplayerstats();
						createeffect(-1,"token_explode",digitxloc[a],digityloc[a],digitlayer);
						playsound(soundidcoins);
					}
				}
			}
			if (digitstatus[a] == 0) {
				gobjDigits[a].SetActive(false);
			} else {
				convertscreentodisplayxy(digitxloc[a],digityloc[a],1);
				gobjDigits[a].transform.position = new Vector3(convx,convy,digitlayer);
				gobjDigits[a].transform.localScale = new Vector3(1,1,0);
				gobjDigits[a].SetActive(true);
			}
		}
	}

	private int getpinid(int x, int y) {
		if (x > 380) {
			return(8);
		}
		int quadx;
		if (x < texturedolls[1].width/2) {
			quadx = 0;
		} else {
			quadx = 1;
		}
		int quady;
		if (y < texturedolls[1].height/4) {
			quady = 0;
		} else if (y > (texturedolls[1].height/4)*3) {
			quady = 2;
		} else {
			quady = 1;
		}
		int pinquadindex = pinquad[quadx,quady];
		int pinindexselect = Random.Range(0,2);
		return(pinids[pinquadindex,pinindexselect] - 1);
	}

	private void initsoulescape() {
		int a;
		for (a=0;a<drawopppins;a++) {
			float tempx = dollsxloc[1] - texturedolls[1].width/2 + opplocsvals[a,0];
			float tempy = dollsyloc[1] - texturedolls[1].height/2 + opplocsvals[a,1];
			createeffect(-1,"Doll_Soul_3",tempx,tempy,dollslayer - 10);
		}
	}

	private void initTVwinner() {
		stopmusic();
		turnonopponentname();
		initcatscrollin("Continue");
		gamestate = gamestatewinner;
		dollsxlocfinal[1] = wxsize/2;
		dollsylocfinal[1] = wysize/2 + 125;
		dollsxlocdist[1] = dollsxlocfinal[1] - dollsxloc[1];
		dollsylocdist[1] = dollsylocfinal[1] - dollsyloc[1];
		dollsstatus = 1;
		dollstimer = dollstimerset;

		int a;
		for (a=0;a<2;a++) {
			TextMesh tm = gobjWinLoseText[a].GetComponent<TextMesh>();
			tm.fontSize = (int)ALTfontsize;
			tm.characterSize = (int)ALTbasefontsize;
			tm.alignment = TextAlignment.Center;
			tm.text = "YOU DEFEATED\n" + oppname + "\n" + drawopppins + " Pins - " + drawyoupins + " Pins";
		}
	}

	private void initTVloser() {
		stopmusic();
		initcatscrollin("Continue");
		turnonopponentname();
		gamestate = gamestateloser;
		dollsxlocfinal[0] = wxsize/2;
		dollsylocfinal[0] = wysize/2 + 125;
		dollsxlocdist[0] = dollsxlocfinal[0] - dollsxloc[0];
		dollsylocdist[0] = dollsylocfinal[0] - dollsyloc[0];
		dollsstatus = 1;
		dollstimer = dollstimerset;
		
		int a;
		for (a=0;a<2;a++) {
			TextMesh tm = gobjWinLoseText[a].GetComponent<TextMesh>();
			tm.fontSize = (int)ALTfontsize;
			tm.characterSize = (int)ALTbasefontsize;
			tm.alignment = TextAlignment.Center;
			tm.text = "YOU WERE\nDEFEATED BY\n" + oppname + "\n" + drawyoupins + " Pins - " + drawopppins + " Pins";
		}
	}

	private void handlewinnerloser() {
		if (gamestate != gamestatewinner && gamestate != gamestateloser) {
			return;
		}
		if (dollsstatus == 0) {
			return;
		}
		float dx;
		if (dollsstatus == 1) {
			if (gamestate == gamestatewinner) {
				dx = (dollsxlocdist[1]/dollstimerset) * Time.deltaTime;
				dollsxloc[1] += dx;
				dx = (dollsylocdist[1]/dollstimerset) * Time.deltaTime;
				dollsyloc[1] += dx;
			} else {
				dx = (dollsxlocdist[0]/dollstimerset) * Time.deltaTime;
				dollsxloc[0] += dx;
				dx = (dollsylocdist[0]/dollstimerset) * Time.deltaTime;
				dollsyloc[0] += dx;
			}
			dx = dollstimerset/dollstimerset * Time.deltaTime;
			dollstimer -= dx;
			if (dollstimer < 0) {
				dollstimer = dollssoultimer;
				dollsstatus++;
			}
		}
		if (dollsstatus == 2) {
			dx = dollssoultimer/dollssoultimer * Time.deltaTime;
			dollstimer -= dx/4;
			if (dollstimer < 0) {
				dollstimer = dollssoultimer;
				int whichpin;
				float tempx;
				float tempy;
				if (gamestate == gamestatewinner) {
					whichpin = Random.Range(0,drawopppins);
					tempx = dollsxloc[1] - texturedolls[1].width/2 + opplocsvals[whichpin,0];
					tempy = dollsyloc[1] - texturedolls[1].height/2 + opplocsvals[whichpin,1];
					createeffect(-1,"Pin_stick_5",tempx,tempy,touchlayer);
					createeffect(-1,"Doll_Soul_3",tempx,tempy,dollslayer - 10);
				} else {
					whichpin = Random.Range(0,drawyoupins);
					tempx = dollsxloc[0] + texturedolls[0].width/2 - youlocsvals[whichpin,0];
					tempy = dollsyloc[0] - texturedolls[0].height/2 + youlocsvals[whichpin,1];
					createeffect(-1,"Pin_stick_5",tempx,tempy,touchlayer);
					createeffect(-1,"Doll_Soul_3",tempx,tempy,soullayer);
				}
				int cdx;
				while (true) {
					cdx = Random.Range(0,10);
					if (cdx != lastsoulsound) {
						break;
					}
				}
				lastsoulsound = cdx;
				playsound(soundidsoul0 + cdx);
			}
		}
		if (gamestate == gamestatewinner) {
			float tempx = wxsize/2;
			float tempy = 150;
			convertscreentodisplayxy(tempx,tempy,1);
			gobjWinBanner.transform.position = new Vector3(convx,convy,dollslayer + 5);
			gobjWinBanner.SetActive(true);
			gobjWinLoseText[0].transform.position = new Vector3(convx,convy,dollslayer + 4);
			gobjWinLoseText[0].transform.localScale = new Vector3(1,1,0);
			gobjWinLoseText[0].GetComponent<Renderer>().material.color = winlosetextcolor;
			gobjWinLoseText[0].SetActive(true);
			gobjWinLoseText[1].transform.position = new Vector3(convx+2,convy-2,dollslayer + 4);
			gobjWinLoseText[1].transform.localScale = new Vector3(1,1,0);
			gobjWinLoseText[1].GetComponent<Renderer>().material.color = winloseHLtextcolor;
			gobjWinLoseText[1].SetActive(true);
		} else {
			float tempx = wxsize/2;
			float tempy = 150;
			convertscreentodisplayxy(tempx,tempy,1);
			gobjLoseBanner.transform.position = new Vector3(convx,convy,dollslayer + 5);
			gobjLoseBanner.SetActive(true);
			gobjWinLoseText[0].transform.position = new Vector3(convx,convy,dollslayer + 4);
			gobjWinLoseText[0].transform.localScale = new Vector3(1,1,0);
			gobjWinLoseText[0].GetComponent<Renderer>().material.color = new Color(0.199f,0.277f,0.136f,1);
			gobjWinLoseText[0].SetActive(true);
			gobjWinLoseText[1].transform.position = new Vector3(convx+2,convy-2,dollslayer + 4);
			gobjWinLoseText[1].transform.localScale = new Vector3(1,1,0);
			gobjWinLoseText[1].GetComponent<Renderer>().material.color = new Color(0.38f,0.445f,0.214f,1);
			gobjWinLoseText[1].SetActive(true);

		}
	}

	private void clearmisc() {
		gobjWinBanner.SetActive(false);
		gobjLoseBanner.SetActive(false);
		gobjWinLoseText[0].SetActive(false);
		gobjWinLoseText[1].SetActive(false);
	}

	private void adddolls() {
		int a;
		for (a=0;a<6;a++) {
			int frameid = getframeindex();
			framestatus[frameid] = 1;

			framedroptime[frameid] = 0.6f;
			frametimer[frameid] = 0.6f;

			int lx;
			int ly;
			if (a == 0) {
				lx = 0;
				ly = 0;
			} else if (a == 1) {
				lx = 0;
				ly = 1;
			} else if (a == 2) {
				lx = 1;
				ly = 0;
			} else if (a == 3) {
				lx = 1;
				ly = 1;
			} else if (a == 4) {
				lx = 2;
				ly = 0;
			} else {
				lx = 2;
				ly = 1;
			}
			float tempx = 475 + 350*lx + Random.Range(0,50);
			float tempy = 350 + 300*ly + Random.Range(0,50);
			float tempz = clutterlayer - 50 + a;
			framexloc[frameid] = tempx;
			frameyloc[frameid] = tempy;
			framezloc[frameid] = tempz;
			framexlocfinal[frameid] = framexloc[frameid];
			frameylocfinal[frameid] = frameyloc[frameid] - frameswinglength;
			frameanchorxloc[frameid] = framexloc[frameid];
			frameanchoryloc[frameid] = frameylocfinal[frameid]-frameyloc[frameid] - 350;
			framexdist[frameid] = framexlocfinal[frameid] - frameanchorxloc[frameid];
			frameydist[frameid] = frameylocfinal[frameid] - frameanchoryloc[frameid];
			framexscale[frameid] = 1;
			frameyscale[frameid] = 1;
			framealpha[frameid] = 1;
			frameaction[frameid] = frameactionselectdoll;
			frameitem[frameid] = currentshelfdoll + a;
			if (frameitem[frameid] >= maxdollmodels) {
				frameitem[frameid] -= maxdollmodels;
			}
			float deg;
			if (DollsString[frameitem[frameid]] == '0') { // prim lock
				framelocked[frameid] = 1;
				pv = new Vector2(0.5f, 0.5f);
				loc = new Rect(0, 0, textureframesextra.width, textureframesextra.height);
				gobjFramesExtra[frameid].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframesextra, loc, pv, 1);
				convertscreentodisplayxy(framexloc[frameid],frameyloc[frameid],1);
				gobjFramesExtra[frameid].transform.position = new Vector3(convx,convy,framelayer - 0.2f);
				gobjFramesExtra[frameid].transform.localRotation = Quaternion.identity;
				deg = 45 + Random.Range(0,25);
				gobjFramesExtra[frameid].transform.Rotate(0, 0, deg);
				gobjFramesExtra[frameid].SetActive(true);
			} else if (DollsString[frameitem[frameid]] == '2') { // sec lock
				framelocked[frameid] = 0;
				convertscreentodisplayxy(framexloc[frameid],frameyloc[frameid],1);
				pv = new Vector2(0.5f, 0.5f);
				loc = new Rect(0, 0, textureframesextra2.width, textureframesextra2.height);
				gobjFramesExtra[frameid].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframesextra2, loc, pv, 1);
				gobjFramesExtra[frameid].transform.position = new Vector3(convx,convy,framelayer - 0.2f);
				gobjFramesExtra[frameid].transform.localRotation = Quaternion.identity;
				deg = 45 + Random.Range(0,25);
				gobjFramesExtra[frameid].transform.Rotate(0, 0, deg);
				gobjFramesExtra[frameid].SetActive(true);
			} else if (DollsString[frameitem[frameid]] == '3') { // no endorphines
				framelocked[frameid] = 2;
			} else { // no lock
				framelocked[frameid] = 0;
			}
			convertscreentodisplayxy(framexloc[frameid],frameyloc[frameid],1);
			gobjFrames[frameid].transform.position = new Vector3(convx,convy,framelayer);
			gobjFramesText[frameid].transform.position = new Vector3(convx,convy,framelayer - 0.1f);
			pv = new Vector2(dolloffsets[0,0], dolloffsets[0,1]);
			loc = new Rect(0, 0, textureshelfdolls[a+shelfdollbase].width, textureshelfdolls[a+shelfdollbase].height);
			gobjFrames[frameid].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureshelfdolls[a+shelfdollbase], loc, pv, 1);
			gobjFrames[frameid].transform.localScale = new Vector3(dollstorescale,dollstorescale,0);
			gobjFrames[frameid].transform.localRotation = Quaternion.identity;
			deg = 25 - Random.Range(0,4);
			gobjFrames[frameid].transform.Rotate(0, 0, deg);

			TextMesh tm = gobjFramesText[frameid].GetComponent<TextMesh>();
			tm.fontSize = (int)OBJbasefontsize;
			tm.characterSize = (int)OBJfontsize;
			tm.alignment = TextAlignment.Center;
			tm.text = string.Empty;

			gobjFrames[frameid].SetActive(true);
			gobjFramesText[frameid].SetActive(true);
		}
	}

	private void updateshelfdollart() {
		initremoveframes();
		adddollstoreframes();
	}

	private void turnonopponentname() {
		playinggame = true;
		TextMesh tm = gobjNamePlateText[0].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJfont1questionsize;
		tm.characterSize = (int)OBJfont1basesize;
		tm.alignment = TextAlignment.Center;
		tm.text = gamedata.UserName;
		gobjNamePlate[0].SetActive(true);
		gobjNamePlateText[0].SetActive(true);

		tm = gobjNamePlateText[1].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJfont1questionsize;
		tm.characterSize = (int)OBJfont1basesize;
		tm.alignment = TextAlignment.Center;
		tm.text = oppname;
		gobjNamePlate[1].SetActive(true);
		gobjNamePlateText[1].SetActive(true);
	}

	private void turnoffopponentname() {
		playinggame = false;
		gobjNamePlate[0].SetActive(false);
		gobjNamePlateText[0].SetActive(false);
		gobjNamePlate[1].SetActive(false);
		gobjNamePlateText[1].SetActive(false);
	}

	private void adddollstoreframes() {
		int a;
		shelfdollbase = 0;
		for (a=0;a<maxdollframes ;a++ ) {
			if (textureshelfdolls[a+shelfdollbase] != null) {
				textureshelfdolls[a+shelfdollbase] = null;
			}
		}
		if(texturemyshelfdoll != null) {
			texturemyshelfdoll = null;
		}
		Resources.UnloadUnusedAssets();
		int tempint = currentshelfdoll;
		for (a=0;a<maxdollframes;a++) {
			shelfdolllist[a] = tempint;
			tempint++;
			if (tempint == maxdollmodels) {
				tempint = 0;
			}
			if (DollsString[shelfdolllist[a]] == '3') { // no endorphines
				textureshelfdolls[a+shelfdollbase] = Resources.Load("dolls/dollnew_blackedout") as Texture2D;
			} else {
				textureshelfdolls[a+shelfdollbase] = Resources.Load(texturedollnames[shelfdolllist[a]]) as Texture2D;
			}
		}
		texturemyshelfdoll = Resources.Load(texturedollnames[CurrentDoll]) as Texture2D;
		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, texturemyshelfdoll.width, texturemyshelfdoll.height);
		gobjMyShelfDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemyshelfdoll, loc, pv, 1);

		dollframeselected = 999;



		int frameid = getframeindex();
		framestatus[frameid] = 1;
		framedroptime[frameid] = framedroptimeset;
		frametimer[frameid] = framedroptimeset;
		framexloc[frameid] = wxsize/2 - 200;
		frameyloc[frameid] = 175;
		frameyloc[frameid] += Random.Range(0,32);
		framezloc[frameid] = framelayer - 40;
		framexlocfinal[frameid] = framexloc[frameid];
		frameylocfinal[frameid] = frameyloc[frameid] - frameswinglength;
		frameanchorxloc[frameid] = framexloc[frameid];
		frameanchoryloc[frameid] = frameylocfinal[frameid]-frameyloc[frameid];
		framexdist[frameid] = framexlocfinal[frameid] - frameanchorxloc[frameid];
		frameydist[frameid] = frameylocfinal[frameid] - frameanchoryloc[frameid];
		framexscale[frameid] = 1;
		frameyscale[frameid] = 1;
		framealpha[frameid] = 1;
		frameaction[frameid] = frameactiontitle;
		convertscreentodisplayxy(framexloc[frameid],frameyloc[frameid],1);
		gobjFrames[frameid].transform.position = new Vector3(convx,convy,framelayer);
		gobjFramesText[frameid].transform.position = new Vector3(convx,convy,framelayer - 0.1f);
		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
		gobjFrames[frameid].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1);
		gobjFrames[frameid].transform.localScale = new Vector3(1,1,0);
		addframerotation(frameid);

		TextMesh tm = gobjFramesText[frameid].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJbasefontsize;
		tm.characterSize = (int)OBJfontsize;
		tm.alignment = TextAlignment.Center;
		tm.text = "Select Your Doll";

		gobjFrames[frameid].SetActive(true);
		gobjFramesText[frameid].SetActive(true);
		
		adddolls();
		initframeswing();
	}

	private void updatetexturemyshelfdoll() {
		if(texturemyshelfdoll != null) {
			texturemyshelfdoll = null;
		}
		Resources.UnloadUnusedAssets();
		texturemyshelfdoll = Resources.Load(texturedollnames[CurrentDoll]) as Texture2D;
		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, texturemyshelfdoll.width, texturemyshelfdoll.height);
		gobjMyShelfDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemyshelfdoll, loc, pv, 1);
		gobjMyPictureDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemyshelfdoll, loc, pv, 1);
	}

	private void handlemanualpin() {
		float dx = 20;
		dx *= Time.deltaTime;
		if (manualpindir == 0) {
			manualpinxplus += dx;
			if (manualpinxplus > 50) {
				manualpinxplus = 50;
				manualpindir = 1;
			}
		} else if (manualpindir == 1) {
			manualpinxplus -= dx;
			if (manualpinxplus < 0) {
				manualpinxplus = 0;
				manualpindir = 0;
			}
		}
		convertscreentodisplayxy(wxsize/10*6 + manualpinxplus,wysize/10*5,1);
		gobjPlacePin.transform.position = new Vector3(convx,convy,placepinlayer);
	}
}
