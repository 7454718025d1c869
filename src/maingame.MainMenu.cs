/*
 * Drives the main menu, board and answer flow of the game, and saves game data. A small tag reader
 * walks the downloaded byte buffer one element per call, through the shared fields wwwbuff,
 * wwwbuffpos and wwwbufflength. Menu and board click handlers react only to a release event and
 * clear it, then hand off to transition routines. Answer handling sets the result state and starts
 * reward effects. Two serialisable data objects are written to and read from files under
 * Application.persistentDataPath with BinaryFormatter.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

using UnityEngine.Purchasing;
#pragma warning disable 618

public partial class maingame : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Reads the next element from wwwbuff and moves wwwbuffpos past it, so repeated calls walk
	/// through the elements in order. The closing tag is built from the opening one: "&lt;name&gt;"
	/// gives "&lt;/name&gt;". Text up to that exact closing tag goes into wwwcurtagvalue, with any
	/// other tags kept verbatim. If the buffer runs out first, the fields hold whatever was read.
	/// </summary>
	private void getnexttagwwwdata() {
		int temp1;
		int temp2;
		string temp3 = string.Empty;

		// Reset so nothing from the previous call leaks into this one.
		wwwcurtag = string.Empty;
		wwwcurtagend = "</";
		wwwcurtagvalue = string.Empty;

		// Bytes before the first '<' (60) are skipped and discarded.
		while (wwwbuffpos < wwwbufflength) {
			temp2 = wwwbuff[wwwbuffpos++];
			if (temp2 == 60) {
				wwwcurtag += (char)temp2; break;
			}
		}
		while (wwwbuffpos < wwwbufflength) {
			temp2 = wwwbuff[wwwbuffpos++];
			wwwcurtag += (char)temp2;
			if (temp2 == 62)
				break;
		}
		// Starts at index 1 to skip '<', because wwwcurtagend already begins with "</".
		for (temp1 = 1; temp1 < wwwcurtag.Length; temp1++) {
			temp2 = wwwcurtag[temp1];
			wwwcurtagend += (char)temp2;
		}
		// Each pass reads text up to the next '<', then a whole tag into temp3.
		while (true) {
			temp3 = string.Empty;
			if (wwwbuffpos >= wwwbufflength)
				break;
			while (wwwbuffpos < wwwbufflength) {
				temp2 = wwwbuff[wwwbuffpos++];
				if (temp2 == 60) {
					temp3 += (char)temp2;
					break;
				}
				wwwcurtagvalue += (char)temp2;
			}
			while (wwwbuffpos < wwwbufflength) {
				temp2 = wwwbuff[wwwbuffpos++];
				temp3 += (char)temp2;
				if (temp2 == 62)
					break;
			}
			// Only an exact string match ends the element. A nested "<b>" fails the match and is
			// appended to the value with its brackets.
			if (temp3.Equals(wwwcurtagend))
				break;
			wwwcurtagvalue += temp3;
		}
	}

	/// <summary>
	/// Shows the fixed splash text on top of the shadow, background and logo.
	/// </summary>
	void drawnoFBUI() {
		TextMesh obj1 = gobjSplashText.GetComponent<TextMesh>();
		
		obj1.fontSize = (int)OBJfont1questionsize;
		obj1.characterSize = (int)OBJfont1basesize;
		obj1.alignment = TextAlignment.Center;
		obj1.text = "COMING SOON";
		
		gobjSplashText.SetActive(true);
		gobjShadow.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.15f);
		
		gobjShadow.SetActive(true);
		gobjBG.SetActive(true);
		gobjLogo.SetActive(true);
	}

	/// <summary>
	/// Counts each visit in logoutcount1. When showPROMO is set, the promo message replaces the
	/// menu and the menu is never built.
	/// </summary>
	void initmainmenu() {
		logoutcount1++;

		if (showINTad) {
			showinterstitialAD();
		}
		if (showPROMO) {
			cleardolls();
			clearmisc();
			clearplayarea();
			initpromomessage();
			return;
		}

		// Messages of five characters or fewer count as empty. specialmsg is checked first and
		// sets specialshown, so at most one of the two messages appears until specialshown is
		// cleared elsewhere.
		if (specialshown == false && specialmsg.Length > 5) {
			initinfospecial();
			specialshown = true;
		}
		if (specialshown == false && forcemsg.Length > 5) {
			initinfoforce();
			specialshown = true;
		}

		initplaquestats();
		playmusic(soundidintrotheme, 1.0f, false);
		cleardolls();
		clearmisc();
		gamestate = gamestatemainmenu;
		initmainmenuplaques();

		// While a server ping is pending, ads and the menu background are not started.
		if (pingingserver == false) {
			turnADSon();
			initbgmainmenu();
		}
		turnonplayername();
		turnonplayerstats();

		drawmainmenuUI();
	}
	/// <summary>
	/// Turns on the menu layers and hides board-only objects that may be left over from play.
	/// Candles are destroyed only if they are on.
	/// </summary>
	void drawmainmenuUI() {

		gobjShadow.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.15f);
		gobjShadow.SetActive(true);
		gobjBG.SetActive(true);
		gobjBGLeft.SetActive(true);
		gobjBGRight.SetActive(true);
		gobjBGMenu.SetActive(true);
		gobjBGWebs.SetActive(true);
		gobjBGDollTxt.SetActive(true);
		gobjMyPictureDoll.SetActive(true);
		if (SALEactive == 1)
			gobjSale.SetActive(true);

		gobjShelves.SetActive(false);
		gobjWebs.SetActive(false);
		gobjTop.SetActive(false);
		gobjBottom.SetActive(false);
		gobjCabinet.SetActive(false);
		gobjHeadPiece.SetActive(false);
		gobjTimerCover.SetActive(false);
		if (candleson)
			destroycandles();
	}

	/// <summary>
	/// Acts only on a fire1-up or release event, and clears it so one release fires at most one
	/// button. Each button rectangle is offset by background 2's position, with x shifted by -960.
	/// The comparisons are strict, so edge pixels miss. The first hit wins, in the order options,
	/// play, dolls, store, stats, rename.
	/// </summary>
	void checkmenulinks(int mx, int my) {
		float tempxloc1;
		float tempxloc2;
		float tempyloc1;
		float tempyloc2;

		if (mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease) {
			mouseeventtype = 0;
			// Example: bgxloc[2]=1000 and optionsxloc1=100 give a left edge of 1000+100-960=140.
			tempxloc1 = bgxloc[2] + optionsxloc1 - 960.0f;
			tempxloc2 = bgxloc[2] + optionsxloc2 - 960.0f;
			tempyloc1 = bgyloc[2] + optionsyloc1;
			tempyloc2 = bgyloc[2] + optionsyloc2;

			//options
			if (mx > tempxloc1 && mx < tempxloc2 && my > tempyloc1 && my < tempyloc2) {
				playsound(soundidbones);
				inittransitionoptions();
				return;
			}

			tempxloc1 = bgxloc[2] + playxloc1 - 960.0f;
			tempxloc2 = bgxloc[2] + playxloc2 - 960.0f;
			tempyloc1 = bgyloc[2] + playyloc1;
			tempyloc2 = bgyloc[2] + playyloc2;

			//play
			if (mx > tempxloc1 && mx < tempxloc2 && my > tempyloc1 && my < tempyloc2) {
				playsound(soundidbones);
				initbggame();
				inittransitionplaymenu();
				return;
			}
			tempxloc1 = bgxloc[2] + dollsxloc1 - 960.0f;
			tempxloc2 = bgxloc[2] + dollsxloc2 - 960.0f;
			tempyloc1 = bgyloc[2] + dollsyloc1;
			tempyloc2 = bgyloc[2] + dollsyloc2;

			//dolls
			if (mx > tempxloc1 && mx < tempxloc2 && my > tempyloc1 && my < tempyloc2) {
				playsound(soundidbones);
				initbggame();
				inittransitiondollshelf();
				return;
			}

			tempxloc1 = bgxloc[2] + storexloc1 - 960.0f;
			tempxloc2 = bgxloc[2] + storexloc2 - 960.0f;
			tempyloc1 = bgyloc[2] + storeyloc1;
			tempyloc2 = bgyloc[2] + storeyloc2;

			//store
			if (mx > tempxloc1 && mx < tempxloc2 && my > tempyloc1 && my < tempyloc2) {
				playsound(soundidbones);
				initbggame();
				inittransitionstore();
				return;
			}

			tempxloc1 = bgxloc[2] + statsxloc1 - 960.0f;
			tempxloc2 = bgxloc[2] + statsxloc2 - 960.0f;
			tempyloc1 = bgyloc[2] + statsyloc1;
			tempyloc2 = bgyloc[2] + statsyloc2;

			//player
			if (mx > tempxloc1 && mx < tempxloc2 && my > tempyloc1 && my < tempyloc2) {
				playsound(soundidbones);
				reportstats();
				return;
			}

			tempxloc1 = bgxloc[2] + renamexloc1 - 960.0f;
			tempxloc2 = bgxloc[2] + renamexloc2 - 960.0f;
			tempyloc1 = bgyloc[2] + renameyloc1;
			tempyloc2 = bgyloc[2] + renameyloc2;

			//change name
			if (mx > tempxloc1 && mx < tempxloc2 && my > tempyloc1 && my < tempyloc2) {
				playsound(soundidbones);
				initinforename();
				return;
			}
		}
	}

	/// <summary>
	/// Turns ads off and sets up the board. Each doll is centred half its texture width in from its
	/// screen edge, then moved 40 units further outward. Both dolls sit 25 units past the vertical
	/// midpoint.
	/// </summary>
	void initgameplay() {
		turnADSoff();

		gamestate = gamestateboard;
		initcandles();
		initcatscrollin(currentgamecategory);
		initsavegame();
		playmusic(soundidboard, 1.0f, false);
		turnonopponentname();
		dollsxloc[0] = leftedge + (texturedolls[0].width / 2) - 40.0f;
		dollsyloc[0] = (wysize / 2) + 25.0f;

		dollsxloc[1] = rightedge - (texturedolls[1].width / 2) + 40.0f;
		dollsyloc[1] = (wysize / 2) + 25.0f;
	}
	void initplayswap() {

		initquestion(questionindex);
	}

	/// <summary>
	/// Checks the 25 spots, and only those with a nonzero SpotStatus. potionxsize and potionysize
	/// act as far edges, not widths. A hit hides the current icon and starts the question for that
	/// spot index.
	/// </summary>
	void checkboardlinks(float mx, float my) {
		int temp1;

		if (mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease) {
			mouseeventtype = 0;
			for (temp1 = 0; temp1 < 25; temp1++) {
				if (SpotStatus[temp1] != 0) {
					if (mx > potionxloc[temp1] && mx < potionxsize[temp1]
					&& my > potionyloc[temp1] && my < potionysize[temp1]) {
						gobjIcon[iconindex].SetActive(false);
						playsound(soundidselectitem);
						initcatscrollout();
						inittransitionquestion(temp1);
						return;
					}
				}
			}
		}
	}
	/// <summary>
	/// On a correct answer, initresult runs only if checkinitpinhead(true) returns true. The reward
	/// then depends on SpotType: one coin, five coins or a token, flying from the icon to the stats
	/// plaque (offset +20, -50). On a wrong answer, the result of checkinitpinhead(false) is
	/// ignored and the mistake result always starts.
	/// </summary>
	void handleanswerquestion(int aind) {

		if (aind == correctanswerind) {
			playsound(soundidcorrect);
			checkremovepinhead();
			if (checkinitpinhead(true) == true) {
				initresult(resultactioncorrect);
			}
			createeffect(-1, "Correct_anim", wxsize / 2, wysize - (textureshelves.height / 2), resultlayer);
			if (SpotType[questionindex] == questiontypecoin) {
				initdigit(digittypecoin1, iconxloc, iconyloc, plaquexloc[plaquestats] + 20.0f, plaqueyloc[plaquestats] - 50.0f);
				createeffect(-1, "coin_explode", iconxloc, iconyloc, digitlayer);
				playsound(soundidcoins);
				return;
			}
			if (SpotType[questionindex] == questiontypecoins) {
				initdigit(digittypecoin5, iconxloc, iconyloc, plaquexloc[plaquestats] + 20.0f, plaqueyloc[plaquestats] - 50.0f);
				createeffect(-1, "coin_explode", iconxloc, iconyloc, digitlayer);
				playsound(soundidcoins);
				return;
			}
			if (SpotType[questionindex] == questiontypegametoken) {
				initdigit(digittypetoken, iconxloc, iconyloc, plaquexloc[plaquestats] + 20.0f, plaqueyloc[plaquestats] - 50.0f);
				createeffect(-1, "token_explode", iconxloc, iconyloc, digitlayer);
				playsound(soundidcoins);
				return;
			}
			return;
		} else {
			playsound(soundidwrong);
			checkinitpinhead(false);
			initresult(resultactionmistake);
			createeffect(-1, "Wrong_anim", wxsize / 2, wysize - (textureshelves.height / 2), resultlayer);
		}
		return;
	}
	/// <summary>
	/// Stops the timer and enters the result state with a fresh resulttimer. The question box goes
	/// to state 4, and any answer box in state 3 goes to 4 as well.
	/// </summary>
	void initresult(int action) {
		int temp1;

		removetimer();
		resultaction = action;
		gamestate = gamestateresult;
		resultstatus = 1;
		resulttimer = resulttimerset;
		qboxstate = 4;
		for (temp1 = 0; temp1 < 5; temp1++) {
			if (aboxstate[temp1] == 3)
				aboxstate[temp1] = 4;
		}
	}
	/// <summary>
	/// Like initresult, but it leaves the answer boxes alone and hides the place-pin object.
	/// </summary>
	void initresultauto(int action) {
		gobjPlacePin.SetActive(false);
		removetimer();
		resultaction = action;
		gamestate = gamestateresult;
		resultstatus = 1;
		resulttimer = resulttimerset;
	}
	/// <summary>
	/// Random.Range(0, 5) with int bounds yields 0 to 4. Active wrong answers are removed at random
	/// until two remain. For example, with answercount 5, three are removed.
	/// </summary>
	void removeanswers() {
		int temp1;
		while (answercount > 2) {
			temp1 = UnityEngine.Random.Range(0, 5);
			if (temp1 != correctanswerind && answeractive[temp1] == 1) {
				aboxstate[temp1] = 4;
				answeractive[temp1] = 0;
				answercount--;
			}
		}
	}
	/// <summary>
	/// Same as removeanswers, but it stops at one remaining, which is the correct answer.
	/// </summary>
	void removeanswersspirit() {
		int temp1;
		while (answercount > 1) {
			temp1 = UnityEngine.Random.Range(0, 5);
			if (temp1 != correctanswerind && answeractive[temp1] == 1) {
				aboxstate[temp1] = 4;
				answeractive[temp1] = 0;
				answercount--;
			}
		}
	}

	/// <summary>
	/// File.Create overwrites any existing file. Errors are stored in errormsg and printed, not
	/// rethrown.
	/// </summary>
	void savedata() {
		try {
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			using FileStream fileStream = File.Create(Application.persistentDataPath + "/TVgamedata.dat");
			binaryFormatter.Serialize(fileStream, gamedata);
			fileStream.Close();
		} catch (Exception e) {
			errormsg = string.Empty + e;
			print("error:" + e);
		}
	}
	/// <summary>
	/// If the file is missing, or reading or casting throws, gamedata keeps its current value.
	/// </summary>
	void loaddata() {
		try {
			if (File.Exists(Application.persistentDataPath + "/TVgamedata.dat")) {
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				using FileStream fileStream = File.Open(Application.persistentDataPath + "/TVgamedata.dat", FileMode.Open);
				gamedata = (TVGameData)binaryFormatter.Deserialize(fileStream);
				fileStream.Close();
			}
		} catch (Exception e) {
			errormsg = string.Empty + e;
			print("error:" + e);
		}
	}
	/// <summary>
	/// Same as savedata, for SPdata in its own file.
	/// </summary>
	void savedataSP() {
		try {
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			using FileStream fileStream = File.Create(Application.persistentDataPath + "/TVSPdata.dat");
			binaryFormatter.Serialize(fileStream, SPdata);
			fileStream.Close();
		} catch (Exception e) {
			errormsg = string.Empty + e;
			print("error:" + e);
		}
	}

	/// <summary>
	/// Same as loaddata: SPdata is replaced only after a successful read.
	/// </summary>
	void loaddataSP() {
		try {
			if (File.Exists(Application.persistentDataPath + "/TVSPdata.dat")) {
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				using FileStream fileStream = File.Open(Application.persistentDataPath + "/TVSPdata.dat", FileMode.Open);
				SPdata = (TVSinglePlayer)binaryFormatter.Deserialize(fileStream);
				fileStream.Close();
			}
		} catch (Exception e) {
			errormsg = string.Empty + e;
			print("error:" + e);
		}
	}
}
