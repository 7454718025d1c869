/*
 * Draws a countdown timer from per-digit textures, runs a polled music state machine, builds the
 * paged list of completed games out of swinging frames, picks a board spot for a reveal icon, and
 * slides the doll shelf in and out with its three buttons. playmusic only queues a track in
 * nextmusicid; handlemusic, called repeatedly, fades the current AudioSource out, then starts and
 * fades in the queued one, with musicstate 0 idle, 1 fading out, 2 fading in and 3 at full volume.
 * In musictype and nextmusicid, 99 means no track. The doll shelf runs through dollshelfstatus:
 * inittransitiondollshelf sets 1 (slide in), handledollshelf moves it to 2 on arrival,
 * initclosedollshelf bumps it to 3 (slide out), and handledollshelf returns it to 0.
 * checkdollshelflinks turns button releases into page swaps or the close.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public partial class maingame : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Splits timeleft into tens and units: 27 gives val1 2 and val2 7, and each indexes
	/// texturetimerdigits directly. With two digits, each is centred 0.4 of its own width either
	/// side of x = hpxloc + 427, so the pair overlaps by a tenth of each width. With one digit,
	/// only slot 1 is used, centred on that x.
	/// </summary>
	void drawtimer() {

		int val1 = timeleft / 10;
		int val2 = timeleft % 10;

		if (val1 > 0) {
			//show 2 digits
			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, texturetimerdigits[val1].width, texturetimerdigits[val1].height);
			gobjTimerDigit[0].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetimerdigits[val1], loc, pv, 1f);
			convertscreentodisplayxy(hpxloc + 427 - (texturetimerdigits[val1].width * 0.4f), hpyloc + 95, 1f);
			gobjTimerDigit[0].transform.position = new Vector3(convx, convy, timerlayer);
			gobjTimerDigit[0].transform.localScale = new Vector3(1f, 1f, 0f);
			gobjTimerDigit[0].SetActive(true);

			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, texturetimerdigits[val2].width, texturetimerdigits[val2].height);
			gobjTimerDigit[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetimerdigits[val2], loc, pv, 1f);
			convertscreentodisplayxy(hpxloc + 427 + (texturetimerdigits[val2].width * 0.4f), hpyloc + 95, 1f);
			gobjTimerDigit[1].transform.position = new Vector3(convx, convy, timerlayer);
			gobjTimerDigit[1].transform.localScale = new Vector3(1f, 1f, 0f);
			gobjTimerDigit[1].SetActive(true);
		}
		else {
			//show 1 digit
			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, texturetimerdigits[val2].width, texturetimerdigits[val2].height);
			gobjTimerDigit[1].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetimerdigits[val2], loc, pv, 1f);
			convertscreentodisplayxy(hpxloc + 427, hpyloc + 95, 1f);
			gobjTimerDigit[1].transform.position = new Vector3(convx, convy, timerlayer);
			// The pulse scale applies only in the single-digit branch, so only from 5 down to 0;
			// values from 10 upward always draw at scale 1.
			if (timeleft <= 5) {
				gobjTimerDigit[1].transform.localScale = new Vector3(timeleftscale, timeleftscale, 0f);
			}
			else {
				gobjTimerDigit[1].transform.localScale = new Vector3(1f, 1f, 0f);
			}
			gobjTimerDigit[1].SetActive(true);

			// Slot 0 is hidden here so a tens digit left from an earlier call does not stay on
			// screen once the count drops below 10.
			gobjTimerDigit[0].SetActive(false);
		}

		gobjTimerCover.SetActive(false);

	}

	/// <summary>
	/// Hides both digit slots and the cover; the next drawtimer call activates the needed slots
	/// again.
	/// </summary>
	void removetimer() {

		gobjTimerDigit[0].SetActive(false);
		gobjTimerDigit[1].SetActive(false);
	 	gobjTimerCover.SetActive(false);

	}

	/// <summary>
	/// The requested volume is scaled by 0.7, so 1.0 becomes a 0.7 ceiling. A request for the track
	/// already in musictype is ignored entirely, volume and loop included. A new request made
	/// before handlemusic picks up the last one replaces it.
	/// </summary>
	void playmusic(int type, float mvol, bool repeat) {

		mvol *= 0.7f;

		if (musictype != type) {
			maxvolume = mvol;
			loopaudio = repeat;

			nextmusicid = type;
		}

	}

	/// <summary>
	/// Every Music slot gets a GameObject with an AudioSource if it has none. Clips are loaded only
	/// for the entries of musicfiles, so Music must be at least that long. All sources are left
	/// silent and stopped.
	/// </summary>
	void initmusic() {

		int i;

		for (i=0;i<Music.Length;i++) {
			if (Music[i] == null) {
				Music[i] = new GameObject();
				Music[i].name = "Music Object";
				Music[i].AddComponent<AudioSource>();
			}
		}

		// Fade steps are applied once per handlemusic call, not per second: 0.1 per call reaches a
		// 0.7 ceiling in about seven calls.
		faderatemusic = 0.1f;
		musicstate = 0;
		nextmusicid = 99;
		musicvolume = 0f;
		maxvolume = 1f;
		musictype = 99;
		loopaudio = true;

		for (i=0;i<musicfiles.Length;i++) {
			Music[i].GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("sound/" + musicfiles[i]);
			Music[i].GetComponent<AudioSource>().loop = loopaudio;
			Music[i].GetComponent<AudioSource>().volume = musicvolume;
			if (Music[i].GetComponent<AudioSource>().isPlaying) {
				Music[i].GetComponent<AudioSource>().Stop();
			}
  		}

	}



	/// <summary>
	/// With music switched off, any active state is forced into fade-out and the source is stopped
	/// at zero. nextmusicid is left as it is, so a queued track can start once music is on again.
	/// </summary>
	void handlemusic() {

		if (!gamedata.musicflag) {

			if (musicstate != 0) {
				musicstate = 1;
				musicvolume -= faderatemusic;
				// The stop happens on the first step that drops below zero, so a track at 0.7 goes
				// silent after about eight calls.
				if (musicvolume < 0f) {
					musicvolume = 0f;
					musicstate = 0;
					Music[musictype].GetComponent<AudioSource>().Stop();
					musictype = 99;
				}
				else {
					Music[musictype].GetComponent<AudioSource>().volume = musicvolume;
				}
			}

			return;

		}

		if (nextmusicid != 99) {
			// A queued track interrupts one at full volume by sending it to fade-out. A track
			// still fading in keeps rising to full before it is faded out.
			if (musicstate == 3) {
				musicstate = 1;
			}

			if (musicstate == 1) {
				//fade out
				musicvolume -= faderatemusic;
				if (musicvolume < 0f) {
					musicvolume = 0f;
					musicstate = 0;
					Music[musictype].GetComponent<AudioSource>().Stop();
					musictype = 99;
				}
				else {
					Music[musictype].GetComponent<AudioSource>().volume = musicvolume;
				}
			}
			else if (musicstate == 2) {
				//fade in
				musicvolume += faderatemusic;
				if (musicvolume > maxvolume) {
					musicvolume = maxvolume;
					musicstate = 3;
				}
				Music[musictype].GetComponent<AudioSource>().volume = musicvolume;
			}
			else if (musicstate == 0) {
				//start fade-in music
				musictype = nextmusicid;
				nextmusicid = 99;
				musicstate = 2;
				musicvolume = 0f;
				musicvolume += faderatemusic;
				Music[musictype].GetComponent<AudioSource>().volume = musicvolume;
				Music[musictype].GetComponent<AudioSource>().loop = loopaudio;
				Music[musictype].GetComponent<AudioSource>().Play();

				// lastmusicid keeps the last track started, whatever happens to musictype
				// afterwards.
				lastmusicid = musictype;
			}

		}
		else if (musicstate == 2) {
			//continue fade-in music
			musicvolume += faderatemusic;
			if (musicvolume > maxvolume) {
				musicvolume = maxvolume;
				musicstate = 3;
			}
			Music[musictype].GetComponent<AudioSource>().volume = musicvolume;
		}
		else if ((musicstate == 3) && !Music[musictype].GetComponent<AudioSource>().isPlaying) {
			//end the music
			musicstate = 0;
			musictype = 99;
		}

	}

	/// <summary>
	/// Stops at once, with no fade, and only if music is enabled and the current source is still
	/// playing. A track already queued in nextmusicid is untouched, so handlemusic can start it on
	/// its next call.
	/// </summary>
	void stopmusic() {

		if (!gamedata.musicflag) {
			return;
		}

		if (musictype == 99) {
			return;
		}

		//stop all the music
		if (Music[musictype].GetComponent<AudioSource>().isPlaying) {
			Music[musictype].GetComponent<AudioSource>().Stop();
			musicstate = 0;
			musictype = 99;
		}

	}

	/// <summary>
	/// Builds one page of results: a title frame, up to complistshowmax game frames from
	/// complistPos, a Done frame, a More frame if games remain after this page, and a Back frame if
	/// this is not the first page. Each frame takes a free slot from getframeindex and gets its
	/// drop timer, positions, sprite, text and action. addclutter and initframeswing run last,
	/// after every frame is set up.
	/// </summary>
	void initcompletedgamelistmenu() {

		int frameind;
		int i, j;

		initremoveframes();
		gamestate = gamestategamelist;

		//Title
		frameind = getframeindex();
		framestatus[frameind] = 1;
		framedroptime[frameind] = framedroptimeset;
		frametimer[frameind] = framedroptimeset;
		framexloc[frameind] = wxsize / 2f;
		frameyloc[frameind] = 175;
		// Random.Range with ints excludes the upper bound, so the title drops between 0 and 31
		// units.
		frameyloc[frameind] += UnityEngine.Random.Range(0, 32);
		framezloc[frameind] = framelayer - 10f;
		framexlocfinal[frameind] = framexloc[frameind];
		// With frameyloc 200 and frameswinglength 50, the final y is 150, the anchor y is -50 and
		// frameydist is 200; the x distance is always 0 because final and anchor x equal the
		// start.
		frameylocfinal[frameind] = frameyloc[frameind] - frameswinglength;
		frameanchorxloc[frameind] = framexloc[frameind];
		frameanchoryloc[frameind] = frameylocfinal[frameind] - frameyloc[frameind];
		framexdist[frameind] = framexlocfinal[frameind] - frameanchorxloc[frameind];
		frameydist[frameind] = frameylocfinal[frameind] - frameanchoryloc[frameind];
		framexscale[frameind] = 1f;
		frameyscale[frameind] = 1f;
		framealpha[frameind] = 1f;
		frameaction[frameind] = frameactiontitle;

		convertscreentodisplayxy(framexloc[frameind], frameyloc[frameind], 1f);
		gobjFrames[frameind].transform.position = new Vector3(convx, convy, framelayer);
		// The text is placed 0.1 closer in z than its frame, so the two do not share a depth.
		gobjFramesText[frameind].transform.position = new Vector3(convx, convy, framelayer - 0.1f);

		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
		gobjFrames[frameind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1f);
		gobjFrames[frameind].transform.localScale = new Vector3(1f, 1f, 0f);
		addframerotation(frameind);

		TextMesh tmesh = gobjFramesText[frameind].GetComponent<TextMesh>();
		tmesh.fontSize = (int)OBJbasefontsize;
		tmesh.characterSize = (int)OBJfontsize;
		tmesh.alignment = TextAlignment.Center;
		tmesh.text = "Select game for details";

		gobjFrames[frameind].SetActive(true);
		gobjFramesText[frameind].SetActive(true);

		//Filler text frames
		j = complistPos;
		for (i=0;i<complistshowmax;i++) {

			if (j >= complistCount) {
				break;
			}

			// row picks the horizontal position and col the vertical one, giving three per line: i
			// = 4 gives row 1 and col 1, so x = wxsize / 2 plus 0 to 49 and y = 580 plus 0 to 74.
			int row = i % 3;
			int col = i / 3;

			frameind = getframeindex();
			framestatus[frameind] = 1;
			framedroptime[frameind] = framedroptimeset;
			frametimer[frameind] = framedroptimeset;
			// frameindex keeps the list index j, so the frame's action can find which game was
			// chosen.
			frameindex[frameind] = j;
			framexloc[frameind] = wxsize / 2f - 475 + (row * 475);
			framexloc[frameind] += UnityEngine.Random.Range(0, 50);
			frameyloc[frameind] = 330 + (col * 250);
			frameyloc[frameind] += UnityEngine.Random.Range(0, 75);
			// framezloc grows by 2 per item, while the transform itself is placed at framelayer.
			framezloc[frameind] = framelayer + (i * 2);
			framexlocfinal[frameind] = framexloc[frameind];
			frameylocfinal[frameind] = frameyloc[frameind] - frameswinglength;
			frameanchorxloc[frameind] = framexloc[frameind];
			frameanchoryloc[frameind] = frameylocfinal[frameind] - frameyloc[frameind];
			framexdist[frameind] = framexlocfinal[frameind] - frameanchorxloc[frameind];
			frameydist[frameind] = frameylocfinal[frameind] - frameanchoryloc[frameind];
			framexscale[frameind] = 1f;
			frameyscale[frameind] = 1f;
			framealpha[frameind] = 1f;
			frameaction[frameind] = frameactionselectcompgame;

			convertscreentodisplayxy(framexloc[frameind], frameyloc[frameind], 1f);
			gobjFrames[frameind].transform.position = new Vector3(convx, convy, framelayer);
			gobjFramesText[frameind].transform.position = new Vector3(convx, convy, framelayer - 0.1f);

			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, textureframes[frametypegameready].width, textureframes[frametypegameready].height);
			gobjFrames[frameind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypegameready], loc, pv, 1f);
			gobjFrames[frameind].transform.localScale = new Vector3(1f, 1f, 0f);
			addframerotation(frameind);

			tmesh = gobjFramesText[frameind].GetComponent<TextMesh>();
			tmesh.fontSize = (int)OBJbasefontsize;
			tmesh.characterSize = (int)OBJfontsize;
			tmesh.alignment = TextAlignment.Center;
			string opponenttext = "";
			// Whichever slot holds dbID, the loser's pins come first: a win shows the opponent's
			// score before ours, a loss shows ours first. A game whose slot 0 is not dbID is read
			// as us being in slot 1.
			if (complistID[j,0] == dbID) {
				//we are first person
				if (complistWinID[j] == dbID) {
					opponenttext = "You defeated\n" + complistName[j, 1] + "\n" + complistScore[j, 1] + " pins - " + complistScore[j, 0] + " pins";
				}
				else {
					opponenttext = "You lost to\n" + complistName[j, 1] + "\n" + complistScore[j, 0] + " pins - " + complistScore[j, 1] + " pins";
				}
			}
			else {
				if (complistWinID[j] == dbID) {
					opponenttext = "You defeated\n" + complistName[j, 0] + "\n" + complistScore[j, 0] + " pins - " + complistScore[j, 1] + " pins";
				}
				else {
					opponenttext = "You lost to\n" + complistName[j, 0] + "\n" + complistScore[j, 1] + " pins - " + complistScore[j, 0] + " pins";
				}
			}
			tmesh.text = opponenttext;

			gobjFrames[frameind].SetActive(true);
			gobjFramesText[frameind].SetActive(true);

			j++;
			if (j >= complistName.Length) {
				break;
			}
			// The loop ends on the page limit, the end of the list, or the check above.
			if (j >= complistCount) {
				break;
			}
		}

		//Done button
		frameind = getframeindex();
		framestatus[frameind] = 1;
		framedroptime[frameind] = framedroptimeset;
		frametimer[frameind] = framedroptimeset;
		framexloc[frameind] = wxsize / 2f;
		frameyloc[frameind] = 950;
		framezloc[frameind] = framelayer + 20f;
		framexlocfinal[frameind] = framexloc[frameind];
		frameylocfinal[frameind] = frameyloc[frameind] - frameswinglength;
		frameanchorxloc[frameind] = framexloc[frameind];
		frameanchoryloc[frameind] = frameylocfinal[frameind] - frameyloc[frameind];
		framexdist[frameind] = framexlocfinal[frameind] - frameanchorxloc[frameind];
		frameydist[frameind] = frameylocfinal[frameind] - frameanchoryloc[frameind];
		framexscale[frameind] = 1f;
		frameyscale[frameind] = 1f;
		framealpha[frameind] = 1f;
		frameaction[frameind] = frameactioncompletedgamelistdone;

		convertscreentodisplayxy(framexloc[frameind], frameyloc[frameind], 1f);
		gobjFrames[frameind].transform.position = new Vector3(convx, convy, framelayer);
		gobjFramesText[frameind].transform.position = new Vector3(convx, convy, framelayer - 0.1f);

		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypedone].width, textureframes[frametypedone].height);
		gobjFrames[frameind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv, 1f);
		gobjFrames[frameind].transform.localScale = new Vector3(1f, 1f, 0f);

		tmesh = gobjFramesText[frameind].GetComponent<TextMesh>();
		tmesh.fontSize = (int)OBJbasefontsize;
		tmesh.characterSize = (int)OBJfontsize;
		tmesh.alignment = TextAlignment.Center;
		tmesh.text = "Done";

		gobjFrames[frameind].SetActive(true);
		gobjFramesText[frameind].SetActive(true);




		//More frame button
		//if that is even necessary
		frameind++;

		// More appears only when games remain past this page: complistPos 0, complistshowmax 6 and
		// complistCount 8 gives 6 < 8, so it is shown.
		if (complistPos + complistshowmax < complistCount) {
			frameind = getframeindex();
			framestatus[frameind] = 1;
			framedroptime[frameind] = framedroptimeset;
			frametimer[frameind] = framedroptimeset;
			// Placed one texture width in from the right edge.
			framexloc[frameind] = rightedge - textureframes[frametypemore].width;
			frameyloc[frameind] = 850;
			frameyloc[frameind] += UnityEngine.Random.Range(0, 50);
			framezloc[frameind] = framelayer + 20f;
			framexlocfinal[frameind] = framexloc[frameind];
			frameylocfinal[frameind] = frameyloc[frameind] - frameswinglength;
			frameanchorxloc[frameind] = framexloc[frameind];
			frameanchoryloc[frameind] = frameylocfinal[frameind] - frameyloc[frameind];
			framexdist[frameind] = framexlocfinal[frameind] - frameanchorxloc[frameind];
			frameydist[frameind] = frameylocfinal[frameind] - frameanchoryloc[frameind];
			framexscale[frameind] = 1f;
			frameyscale[frameind] = 1f;
			framealpha[frameind] = 1f;
			frameaction[frameind] = frameactioncompletedgamelistmore;

			convertscreentodisplayxy(framexloc[frameind], frameyloc[frameind], 1f);
			gobjFrames[frameind].transform.position = new Vector3(convx, convy, framelayer);
			gobjFramesText[frameind].transform.position = new Vector3(convx, convy, framelayer - 0.1f);

			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, textureframes[frametypemore].width, textureframes[frametypemore].height);
			gobjFrames[frameind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypemore], loc, pv, 1f);
			gobjFrames[frameind].transform.localScale = new Vector3(1f, 1f, 0f);

			tmesh = gobjFramesText[frameind].GetComponent<TextMesh>();
			tmesh.fontSize = (int)OBJbasefontsize;
			tmesh.characterSize = (int)OBJfontsize;
			tmesh.alignment = TextAlignment.Center;
			tmesh.text = "More";

			gobjFrames[frameind].SetActive(true);
			gobjFramesText[frameind].SetActive(true);

			frameind ++;
		}



		//back button
		if (complistPos != 0) {
			frameind = getframeindex();
			framestatus[frameind] = 1;
			framedroptime[frameind] = framedroptimeset;
			frametimer[frameind] = framedroptimeset;
			// Placed one texture width in from the left edge.
			framexloc[frameind] = leftedge + textureframes[frametypeback].width;
			frameyloc[frameind] = 820;
			frameyloc[frameind] += UnityEngine.Random.Range(0, 50);
			framezloc[frameind] = framelayer;
			framexlocfinal[frameind] = framexloc[frameind];
			frameylocfinal[frameind] = frameyloc[frameind] - frameswinglength;
			frameanchorxloc[frameind] = framexloc[frameind];
			frameanchoryloc[frameind] = frameylocfinal[frameind] - frameyloc[frameind];
			framexdist[frameind] = framexlocfinal[frameind] - frameanchorxloc[frameind];
			frameydist[frameind] = frameylocfinal[frameind] - frameanchoryloc[frameind];
			framexscale[frameind] = 1f;
			frameyscale[frameind] = 1f;
			framealpha[frameind] = 1f;
			frameaction[frameind] = frameactioncompletedgamelistback;

			convertscreentodisplayxy(framexloc[frameind], frameyloc[frameind], 1f);
			gobjFrames[frameind].transform.position = new Vector3(convx, convy, framelayer);
			gobjFramesText[frameind].transform.position = new Vector3(convx, convy, framelayer - 0.1f);

			pv = new Vector2(0.5f, 0.5f);
			loc = new Rect(0, 0, textureframes[frametypeback].width, textureframes[frametypeback].height);
			gobjFrames[frameind].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeback], loc, pv, 1f);
			gobjFrames[frameind].transform.localScale = new Vector3(1f, 1f, 0f);

			tmesh = gobjFramesText[frameind].GetComponent<TextMesh>();
			tmesh.fontSize = (int)OBJbasefontsize;
			tmesh.characterSize = (int)OBJfontsize;
			tmesh.alignment = TextAlignment.Center;
			tmesh.text = "Back";

			gobjFrames[frameind].SetActive(true);
			gobjFramesText[frameind].SetActive(true);

			frameind ++;
		}

		addclutter();
		initframeswing();

	}

	/// <summary>
	/// Runs once per set revealflag. It first scans the 25 spots for an occupied pin, spirit-pin or
	/// double-pin spot. If there is none, it draws random spots until one is occupied. Otherwise it
	/// draws random spots until one both is occupied and has a pin type, so every matching spot is
	/// equally likely, not just the first one found. At least one SpotStatus must be nonzero, or
	/// the draw at 485 keeps looping.
	/// </summary>
	void checkinitreveal() {
		if (revealflag == 0) {
			return;
		}

		revealflag = 0;

		//find a pin or clear pin
		int i;
		for (i=0;i<25;i++) {
			if (SpotStatus[i] != 0) {
				if ((SpotType[i] == questiontypepin) || (SpotType[i] == questiontypespiritpin) || (SpotType[i] == questiontypedoublepin)) {
					break;
				}
			}
		}

		if (i == 25) {
			//none found
			while (true) {
				i = UnityEngine.Random.Range(0, 25);
				if (SpotStatus[i] != 0) {
					break;
				}
			}
		}
		else {
			//continue random test
			while (true) {
				i = UnityEngine.Random.Range(0, 25);
				if (SpotStatus[i] != 0) {
					if ((SpotType[i] == questiontypepin) || (SpotType[i] == questiontypespiritpin) || (SpotType[i] == questiontypedoublepin)) {
						break;
					}
				}
			}
		}

		iconindex = SpotType[i];
		iconstatus = 10;
		// The icon starts at the centre of the chosen spot's potion texture, sized by that spot's
		// SpotStatus, and is aimed at shelfxloc + 1031, shelfyloc + 40. It starts at scale 0.
		iconxloc = potionxloc[i] + (texturepotion[SpotStatus[i]].width / 2);
		iconyloc = potionyloc[i] + (texturepotion[SpotStatus[i]].height / 2);
		iconxlocfinal = shelfxloc + 1031;
		iconylocfinal = shelfyloc + 40;
		iconxdist = iconxlocfinal - iconxloc;
		iconydist = iconylocfinal - iconyloc;
		iconscale = 0f;

		convertscreentodisplayxy(iconxloc, iconyloc, 1f);
		gobjIcon[iconindex].transform.position = new Vector3(convx, convy, iconlayer);
		gobjIcon[iconindex].transform.localScale = new Vector3(iconscale, iconscale, 0f);
		gobjIcon[iconindex].SetActive(true);

		createeffect(-1, "magic_puff_red", iconxloc, iconyloc, touchlayer);

	}

	/// <summary>
	/// The shelf starts above the screen at y = -wysize - half the frame height and ends with its
	/// lower edge on the bottom at wysize - half height. With wysize 1080 and a frame height of
	/// 400, it moves from -1280 to 880, so dollshelfydist is 2160 and dollshelfxdist is 0.
	/// </summary>
	void inittransitiondollshelf() {

		initremoveframes();

		cleanmainmenuobjects();
		clearlogo();

		initdolltokens();

		removeplaques();

		initbgoptions();

		gamestate = gamestatedollshelf;

		dollframeselected = 999;

		dollshelfstatus = 1;
		dollshelfalpha = 0f;
		dollshelftimerset = plaquetimeset;
		dollshelftimer = dollshelftimerset;
		dollshelfxloc = wxsize / 2f;
		dollshelfyloc = 0f - wysize - texturemydollframe.height / 2;
		dollshelfxlocfinal = wxsize / 2f;
		dollshelfylocfinal = wysize - texturemydollframe.height / 2;
		dollshelfxdist = dollshelfxlocfinal - dollshelfxloc;
		dollshelfydist = dollshelfylocfinal - dollshelfyloc;

		mydollframexloc = wxsize * 0.8f;
		mydollframeyloc = wysize / 2f;

		adddollstoreframes();
	}

	/// <summary>
	/// Increments dollshelfstatus, so it expects status 2 and gives 3, the slide-out handled by
	/// handledollshelf. The new target is recomputed from the shelf's current position. The state
	/// switches to the main menu at once while the shelf slides away. destroyeffect(3) removes the
	/// glow created with id 3 when the shelf arrived.
	/// </summary>
	void initclosedollshelf() {

		initremoveframes();
		cleardolltokens();
		destroyeffect(3);

		dollshelfstatus++;
		dollshelftimerset = plaquetimeset;
		dollshelftimer = dollshelftimerset;
		dollshelfylocfinal = 0f - wysize - texturemydollframe.height / 2;
		dollshelfxdist = dollshelfxlocfinal - dollshelfxloc;
		dollshelfydist = dollshelfylocfinal - dollshelfyloc;

		initremoveframes();
		initbgmainmenu();
		gamestate = gamestatemainmenu;
		initmainmenuplaques();


	}

	/// <summary>
	/// Movement is scaled by Time.deltaTime: each second covers dist / dollshelftimerset, so the
	/// whole distance takes dollshelftimerset seconds, and the timer itself falls by one per
	/// second. In status 2 nothing moves, but the frame, doll and buttons are still placed each
	/// call.
	/// </summary>
	void handledollshelf() {
		if (dollshelfstatus == 0) {
			return;
		}

		float fdiv;
		float tmovex, tmovey;

		if (dollshelfstatus == 1) {

			// Alpha rises by 1 / dollshelftimerset per second: a timerset of 0.5 fades in at 2 per
			// second and is full after half a second.
			fdiv = 1f / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelfalpha += fdiv;
			if (dollshelfalpha > 1f) {
				dollshelfalpha = 1f;
			}

			fdiv = dollshelfxdist / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelfxloc += fdiv;
			fdiv = dollshelfydist / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelfyloc += fdiv;
			fdiv = dollshelftimerset / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelftimer -= fdiv;
			if (dollshelftimer < 0f) {
				dollshelftimer = 0f;
				dollshelfstatus ++;

				// Only y is snapped to its target on arrival; x needs no snap because
				// dollshelfxdist is 0 from inittransitiondollshelf.
				dollshelfyloc = wysize - texturemydollframe.height / 2;
				createeffect(3, "Glow", mydollframexloc, mydollframeyloc, smokelayer);

			}

		}

		if (dollshelfstatus == 3) {
			fdiv = 1f / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelfalpha -= fdiv;
			if (dollshelfalpha < 0f) {
				dollshelfalpha = 0f;
			}
			fdiv = dollshelfxdist / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelfxloc += fdiv;
			fdiv = dollshelfydist / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelfyloc += fdiv;
			fdiv = dollshelftimerset / dollshelftimerset;
			fdiv *= Time.deltaTime;
			dollshelftimer -= fdiv;
			if (dollshelftimer < 0f) {
				dollshelfstatus = 0;
				// At the end of the slide-out, the doll and frame are hidden and the return skips
				// the positioning below.
				gobjMyShelfDoll.SetActive(false);
				gobjMyDollFrame.SetActive(false);
				return;
			}
		}

		tmovex = dollshelfxloc;
		tmovey = dollshelfyloc;

		convertscreentodisplayxy(tmovex, tmovey, 1f);
		gobjMyDollFrame.transform.position = new Vector3(convx, convy, dollshelflayer);
		gobjMyDollFrame.SetActive(true);

		tmovex = mydollframexloc;
		tmovey = mydollframeyloc;
		convertscreentodisplayxy(tmovex, tmovey, 1f);
		gobjMyShelfDoll.transform.position = new Vector3(convx, convy, dollshelflayer - 0.2f);
		gobjMyShelfDoll.SetActive(true);
		gobjMyShelfDoll.transform.localScale = new Vector3(dollframescale, dollframescale, 0f);
		// Only the doll's material takes dollshelfalpha; the frame is drawn opaque.
		gobjMyShelfDoll.GetComponent<Renderer>().material.color = new UnityEngine.Color(1f, 1f, 1f, dollshelfalpha);

		tmovex = wxsize * 0.75f;

		// The three buttons (previous, close, next) sit at a quarter, half and three quarters of
		// wxsize * 0.75, and they follow the shelf's y as it slides.
		dollbuttonxloc[0] = tmovex / 4;
		dollbuttonxloc[1] = tmovex / 2;
		dollbuttonxloc[2] = (tmovex / 4) * 3;
		dollbuttonyloc[0] = dollshelfyloc;
		dollbuttonyloc[1] = dollshelfyloc;
		dollbuttonyloc[2] = dollshelfyloc;

		int i;
		for (i=0;i<3;i++) {
			convertscreentodisplayxy(dollbuttonxloc[i], dollbuttonyloc[i], 1f);
			gobjDollButton[i].transform.position = new Vector3(convx, convy, dollshelflayer - 0.4f);
			gobjDollButtonText[i].transform.position = new Vector3(convx, convy, dollshelflayer - 0.6f);
			gobjDollButton[i].SetActive(true);
			gobjDollButtonText[i].SetActive(true);
		}

	}

	/// <summary>
	/// Acts only on a button-up or release event, and clears mouseeventtype so the same event is
	/// not handled twice. All three hit boxes use texturedollbuttons[0]'s size, with strict bounds,
	/// so a point on an edge misses.
	/// </summary>
	void checkdollshelflinks(int mx, int my) {

		if ((mouseeventtype == mouseeventtypefire1up) || (mouseeventtype == mouseeventtyperelease)) {
			mouseeventtype = 0;

			int i;
			float dxloc, dyloc;
			for (i=0;i<3;i++) {
				dxloc = dollbuttonxloc[i] - (texturedollbuttons[0].width / 2);
				float dxloc2 = dollbuttonxloc[i] + (texturedollbuttons[0].width / 2);
				dyloc = dollbuttonyloc[i] - (texturedollbuttons[0].height / 2);
				float dyloc2 = dollbuttonyloc[i] + (texturedollbuttons[0].height / 2);
				if ((mx > dxloc) && (mx < dxloc2) && (my > dyloc) && (my < dyloc2)) {
					//clicked on this button
					playsound(soundidbones);
					if (i == 2) {
						//next
						gamestate = gamestateswapdolls;
						swapdollsindex = 0;
						swapdollsdir = 6;
						// Paging moves by one full shelf and wraps once: with maxdollframes 6 and
						// maxdollmodels 20, 18 becomes 24, then 4. Going back, 0 becomes -6, then
						// 14.
						currentshelfdoll += maxdollframes;
						if (currentshelfdoll >= maxdollmodels) {
							currentshelfdoll -= maxdollmodels;
						}
					}
					else if (i == 1) {
						//close
						initclosedollshelf();
					}
					else if (i == 0) {
						//this is swap
						gamestate = gamestateswapdolls;
						swapdollsindex = 0;
						swapdollsdir = -6;
						currentshelfdoll -= maxdollframes;
						if (currentshelfdoll < 0) {
							currentshelfdoll += maxdollmodels;
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Places one puff on each doll frame: x comes from dollframeslocs, and y is that table's
	/// offset added to the shelf's current y, so the puffs match where the shelf is now.
	/// </summary>
	void initdollframeeffect() {

		int i;
		float fxoff, fyoff;

		for (i=0;i<maxdollframes;i++) {
			fxoff = dollframeslocs[i,0];
			fyoff = dollshelfyloc + dollframeslocs[i,1];
			createeffect(-1, "magic_puff_doll", fxoff, fyoff, dollshelflayer - 10f);
		}

	}

	/// <summary>
	/// The old texture reference is dropped before UnloadUnusedAssets, so this field no longer
	/// holds it. The new texture is chosen by CurrentDoll. The same texture feeds both the shelf
	/// doll and the picture-menu doll, and reportsetdoll runs after both are set. Resources.Load
	/// returns null for a missing path, which would fail at the width read.
	/// </summary>
	void updatemyshelfdollart(){
		//the doll on the shelf

		if (texturemyshelfdoll != null) {
			texturemyshelfdoll = null;
		}

		Resources.UnloadUnusedAssets();

		texturemyshelfdoll = Resources.Load<Texture2D>(texturedollnames[CurrentDoll]);

		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, texturemyshelfdoll.width, texturemyshelfdoll.height);
		gobjMyShelfDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemyshelfdoll, loc, pv, 1f);

		//and for the picture menu
		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, texturemyshelfdoll.width, texturemyshelfdoll.height);
		gobjMyPictureDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturemyshelfdoll, loc, pv, 1f);
		reportsetdoll();
	}

	/// <summary>
	/// Same unload-then-load order as the shelf doll, but keyed by PurchaseDoll, and it updates
	/// only the purchase sprite.
	/// </summary>
	void updatepurchasedollart() {

		if (texturepurchasedoll != null) {
			texturepurchasedoll = null;
		}

		Resources.UnloadUnusedAssets();

		texturepurchasedoll = Resources.Load<Texture2D>(texturedollnames[PurchaseDoll]);

		pv = new Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, texturepurchasedoll.width, texturepurchasedoll.height);
		gobjPurchaseDoll.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepurchasedoll, loc, pv, 1f);

	}

	/// <summary>
	/// Stores the chosen opponent and resets the list paging to the start before the list menu is
	/// built.
	/// </summary>
	void inittransitionselectcat(int lind) {

		initremoveframes();

		opponentindex = lind;
		catlistPos = 0;
		catlistID = 0;
		initcatlist2menu();

	}




}
