/*
 * Drives the per-frame animation of up to five pinhead sprites and sets up the pop-up info board
 * used for renaming, finding friends and showing open or finished games. handlepinhead steps each
 * pinhead through a move, grow, shrink and wait sequence, tallies pins for each side and can end a
 * manual pin round via initresultauto. The initinfo methods all fill the same shared board state:
 * title and message text, a start position above the screen with a centred target, and per-slot
 * button arrays with offsets relative to the board. Screen positions go through
 * convertscreentodisplayxy, which leaves its result in the shared convx and convy fields, so each
 * call must be read before the next one.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Per-frame update for pinheads 0 to 4, driven by pinheadstatus: 0 idle, 1 moving, 2 growing,
	/// 3 shrinking, 4 waiting. The stage checks are separate ifs rather than else-ifs, so a pinhead
	/// that finishes one stage also runs the next stage's step in the same frame.
	/// </summary>
	void handlepinhead()
	{
		int a;
		float diffx;
		float diffy;

		for (a = 0; a < 5; a++)
		{
			// The distance is divided by 1.0 seconds, so the whole travel takes about one second;
			// at 60 fps each frame adds roughly one sixtieth of pinheadxdist and pinheadydist.
			if (pinheadstatus[a] == 1)//moving to center
			{
				diffx = pinheadxdist[a] / 1.0f;
				diffx *= Time.deltaTime;
				pinheadxloc[a]+=diffx;
				diffy = pinheadydist[a] / 1.0f;
				diffy *= Time.deltaTime;
				pinheadyloc[a] += diffy;
				// Only the y coordinate ends the move, so this relies on the pinhead travelling
				// toward a larger y. The x value is not clamped and can overshoot slightly on the
				// last frame.
				if (pinheadyloc[a] > pinheadylocfinal[a])
				{
					pinheadyloc[a] = pinheadylocfinal[a];
					pinheadstatus[a] = 2;
				}
			}

			if (pinheadstatus[a] == 2)//scale up animation
			{
				// The scale grows by 0.5 per second up to the 1.75 cap; a pinhead starting at
				// scale 1.0 would take 1.5 seconds to reach it.
				diffx = 0.5f;
				diffx *= Time.deltaTime;
				pinheadscale[a] += diffx;
				if (pinheadscale[a] > 1.75f)
				{
					pinheadscale[a] = 1.75f;
					pinheadstatus[a] = 3;

					// Each pinhead that reaches full size uses up one manual pin. When none remain
					// and the game is still in the manual pin state, paused or not, the round goes
					// to the automatic result.
					manualpincount--;
					if (manualpincount==0)
					{
						if (gamestate==gamestatemanualpin || gamestate==gamestatemanualpinpause)
						{
							//autoresult
							initresultauto(resultactioncorrect);
						}
					}
					else
					{
						// Pins are still left, so unless pins are placed automatically, control
						// returns to the player and the place-pin prompt is shown again.
						if (gamedata.autopins==false)
						{
							gamestate = gamestatemanualpin;
							gobjPlacePin.SetActive(true);
						}
					}
				}
			}

			if (pinheadstatus[a] == 3)//scale down animation
			{
				// The shrink is ten times faster than the grow: from 1.75 down to the 0.5 floor
				// takes (1.75 - 0.5) / 5 = 0.25 seconds.
				diffx = 5.0f;
				diffx *= Time.deltaTime;
				pinheadscale[a] -= diffx;
				if (pinheadscale[a] < 0.5f)
				{
					pinheadscale[a] = 0.5f;
					// The wait timer is loaded here so that stage 4 counts down from
					// pinheadwaittimeset.
					pinheadtimer[a] = pinheadwaittimeset;
					pinheadstatus[a]++;
					gobjPinhead[a].SetActive(false);

					// A pinheadwhogetspin value of exactly 0.0 credits the player's pin count; any
					// other value credits the opponent.
					if (pinheadwhogetspin[a] == 0.0f)
					{
						drawyoupins++;
					}
					else
					{
						drawopppins++;
					}

					// The pin-stick effect is spawned at the pinhead's last screen position, which
					// the object would otherwise lose once it is hidden.
					createeffect(-1, "Pin_stick_4", pinheadxloc[a], pinheadyloc[a], touchlayer);
				}
			}

			if (pinheadstatus[a] == 4)//wait to exit animation
			{
				// pinheadwaittimeset divided by itself is 1, so the timer runs down in real
				// seconds.
				diffx = pinheadwaittimeset / pinheadwaittimeset;
				diffx *= Time.deltaTime;
				pinheadtimer[a] -= diffx;
				if (pinheadtimer[a] < 0)
				{
					gobjPinhead[a].SetActive(false);
					pinheadstatus[a] = 0;
				}
			}

			// Only stages 1 to 3 are drawn. Stages 0 and 4 fall to the else branch and stay
			// hidden.
			if (pinheadstatus[a] >= 1 && pinheadstatus[a] <= 3)
			{
				convertscreentodisplayxy(pinheadxloc[a], pinheadyloc[a], 1.0f);
				gobjPinhead[a].transform.position = new Vector3(convx, convy, touchlayer);
				// On the right half of the screen the sprite keeps its orientation. On the left
				// half the x scale is negated to mirror it. pinflipsprestab gives separate x and y
				// factors for the pinhead's flip variant.
				if (pinheadxloc[a] > wxsize / 2)
				{
					gobjPinhead[a].transform.localScale = new Vector3(pinheadscale[a] * pinflipsprestab[pinheadflip[a], 0], pinheadscale[a] * pinflipsprestab[pinheadflip[a], 1], 1.0f);
				}
				else
				{
					gobjPinhead[a].transform.localScale = new Vector3(-1.0f * pinheadscale[a] * pinflipsprestab[pinheadflip[a], 0], pinheadscale[a] * pinflipsprestab[pinheadflip[a], 1], 1.0f);
				}
				gobjPinhead[a].SetActive(true);
			}
			else//control off release
			{
				gobjPinhead[a].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns true only when all five pinheads are back at status 0. The loop breaks at the first
	/// busy one, leaving a below 5.
	/// </summary>
	bool arepinheadscomplete()
	{
		int a;
		
		for (a = 0; a < 5; a++)
		{
			if (pinheadstatus[a] != 0)
			{
				break;
			}
		}
		if (a != 5)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Opens the board in rename mode. The input buffer starts as the current user name, so editing
	/// begins from the existing name.
	/// </summary>
	void initinforename()
	{
		strinputname = gamedata.UserName;

		// Setting infostatus to 1 with a fresh infotimer starts the board sequence. infotype tells
		// the shared board code which dialog it is showing.
		infostatus = 1;
		infotype = infotyperename;
		infotimer = infotimerset;

		TextMesh textmeshst = gobjInfoTitleText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "RENAME";

		textmeshst = gobjInfoMessageText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1questionsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		string strx = "Current name\n" + gamedata.UserName + "\n\nEnter new name.";
		textmeshst.text = strx;

		// The board starts two frame-heights above the top of the screen and has the screen centre
		// as its target. The x and y distances are stored for the code that animates it into
		// place.
		infoxloc = wxsize / 2;
		infoyloc = 0 - textureframes[frametypeinfo].height * 2;
		infoxlocfinal = wxsize / 2;
		infoylocfinal = wysize / 2;
		infoxdist = infoxlocfinal - infoxloc;
		infoydist = infoylocfinal - infoyloc;

		float xpos, ypos;
		xpos = infoxloc;
		// The title goes half a frame-height above the board's centre, pushed back down by the
		// rendered height of its own text. It therefore depends on the bounds of whatever text the
		// title mesh currently holds.
		ypos = infoyloc - (textureframes[frametypeinfo].height / 2);
		ypos += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		// Texts are placed 0.1 below infolayer in z, and buttons 1.0 below with their labels at
		// 1.1, which keeps a fixed depth order between the board, its text, its buttons and the
		// button labels.
		gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = infoboardtextcolor;

		xpos = infoxloc;
		ypos = infoyloc;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = infoboardtextcolor;

		//init buttons
		infobuttonactive[0] = 1;
		infobuttonaction[0] = infoactiondone;
		// Button offsets are relative to the board centre and are added to infoxloc and infoyloc
		// when positioned. This lets them follow the board as it moves. Slot 0 sits at -width/2 +
		// width/4 = -width/4; with a 400-wide frame that is 100 left of centre.
		infobuttonxloc[0] = 0 - textureframes[frametypeinfo].width / 2 + (textureframes[frametypeinfo].width / 4);
		// Both buttons sit half a frame-height below the board centre, along its lower edge.
		infobuttonyloc[0] = (textureframes[frametypeinfo].height / 2);
		// The stored button size is half the alert-button texture in each direction.
		infobuttonxsize[0] = texturealertbutton.width/2;
		infobuttonysize[0] = texturealertbutton.height/2;
		// convx and convy are overwritten by every conversion, so the button position is converted
		// again before its label is placed rather than reusing stale values.
		convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
		gobjInfoButton[0].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[0].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		// Slot 0 is labelled "Cancel" but is given the general infoactiondone action.
		textmeshst.text = "Cancel";
		convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
		gobjInfoButtonText[0].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[0].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[0].GetComponent<Renderer>().material.color = infotextcolor;

		//init buttons
		infobuttonactive[1] = 1;
		infobuttonaction[1] = infoactionrename;
		// Slot 1 sits at -width/2 + 3·width/4 = +width/4, mirroring the Cancel button; with a
		// 400-wide frame that is 100 right of centre.
		infobuttonxloc[1] = 0 - textureframes[frametypeinfo].width / 2 + ((textureframes[frametypeinfo].width / 4)*3);
		infobuttonyloc[1] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[1] = texturealertbutton.width/2;
		infobuttonysize[1] = texturealertbutton.height/2;
		convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
		gobjInfoButton[1].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[1].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Rename";
		convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
		gobjInfoButtonText[1].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[1].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[1].GetComponent<Renderer>().material.color = infotextcolor;
	}

	/// <summary>
	/// Builds the same two-button board as the rename dialog, but with an empty input buffer, white
	/// title and message text, and a Find button mapped to infoactionfindfriend.
	/// </summary>
	void initfindfriend()
	{
		strinputname = string.Empty;

		infostatus = 1;
		infotype = infotypefindfriend;
		infotimer = infotimerset;

		TextMesh textmeshst = gobjInfoTitleText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "FIND FRIENDS";

		textmeshst = gobjInfoMessageText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1questionsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		string strx = "Enter name or partial name\nto search for.";
		textmeshst.text = strx;

		infoxloc = wxsize / 2;
		infoyloc = 0 - textureframes[frametypeinfo].height * 2;
		infoxlocfinal = wxsize / 2;
		infoylocfinal = wysize / 2;
		infoxdist = infoxlocfinal - infoxloc;
		infoydist = infoylocfinal - infoyloc;

		float xpos, ypos;
		xpos = infoxloc;
		ypos = infoyloc - (textureframes[frametypeinfo].height / 2);
		ypos += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		xpos = infoxloc;
		ypos = infoyloc ;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		//init buttons
		infobuttonactive[0] = 1;
		infobuttonaction[0] = infoactiondone;
		infobuttonxloc[0] = 0 - textureframes[frametypeinfo].width / 2 + (textureframes[frametypeinfo].width / 4);
		infobuttonyloc[0] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[0] = texturealertbutton.width/2;
		infobuttonysize[0] = texturealertbutton.height/2;
		convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
		gobjInfoButton[0].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[0].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Cancel";
		convertscreentodisplayxy(infobuttonxloc[0] + infoxloc, infobuttonyloc[0] + infoyloc, 1.0f);
		gobjInfoButtonText[0].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[0].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[0].GetComponent<Renderer>().material.color = infotextcolor;

		//init buttons
		infobuttonactive[1] = 1;
		infobuttonaction[1] = infoactionfindfriend;
		infobuttonxloc[1] = 0 - textureframes[frametypeinfo].width / 2 + ((textureframes[frametypeinfo].width / 4)*3);
		infobuttonyloc[1] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[1] = texturealertbutton.width/2;
		infobuttonysize[1] = texturealertbutton.height/2;
		convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
		gobjInfoButton[1].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[1].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Find";
		convertscreentodisplayxy(infobuttonxloc[1] + infoxloc, infobuttonyloc[1] + infoyloc, 1.0f);
		gobjInfoButtonText[1].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[1].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[1].GetComponent<Renderer>().material.color = infotextcolor;
	}

	/// <summary>
	/// Refreshes the label of the first active frame whose action is rename so that it shows the
	/// current user name. The break stops after one match, so later rename frames are left
	/// unchanged.
	/// </summary>
	void updateframerename()
	{
		int a;

		for (a = 0; a < maxframes; a++)
		{
			if (framestatus[a] != 0)
			{
				if (frameaction[a] == frameactionrename)
				{
					TextMesh textmeshst = gobjFramesText[a].GetComponent<TextMesh>();
					textmeshst.text = gamedata.UserName + "\nRENAME";
					break;
				}
			}
		}
	}

	/// <summary>
	/// Shows the board for entry gid of the game list. gid indexes the gamelist arrays directly and
	/// is kept in infoindex for the button handlers.
	/// </summary>
	void initinfogameinfo(int gid)
	{
		infoindex = gid;

		infostatus = 1;
		infotype = infotypegameinfo;
		infotimer = infotimerset;

		TextMesh textmeshst = gobjInfoTitleText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Game Info";

		textmeshst = gobjInfoMessageText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1questionsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		// The message lists the player's score, the opponent's name and score, and then the game's
		// gamelistCat entry.
		string strx = gamedata.UserName + " ( " + gamelistYouScore[gid] + " pins )\nVS\n" + gamelistOppName[gid] + " ( " + gamelistOppScore[gid] + " pins )\n\n" + gamelistCat[gid];
		textmeshst.text = strx;

		infoxloc = wxsize / 2;
		infoyloc = 0 - textureframes[frametypeinfo].height * 2;
		infoxlocfinal = wxsize / 2;
		infoylocfinal = wysize / 2;
		infoxdist = infoxlocfinal - infoxloc;
		infoydist = infoylocfinal - infoyloc;

		float xpos, ypos;
		xpos = infoxloc;
		ypos = infoyloc - (textureframes[frametypeinfo].height / 2);
		ypos += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		// Unlike the rename and find dialogs, this board scales its title and message by
		// infotitlescale and infomessagescale.
		gobjInfoTitleText.transform.localScale = new Vector3(infotitlescale, infotitlescale, 0.0f);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		xpos = infoxloc;
		ypos = infoyloc;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3(infomessagescale, infomessagescale, 0.0f);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		//init buttons
		int index = 0;
		infobuttonactive[index] = 1;
		infobuttonaction[index] = infoactiondone;
		// Slot 0 (Done) sits at -width/2 + 3·width/16 = -5·width/16; with a 320-wide frame that is
		// -160 + 60 = 100 left of centre.
		infobuttonxloc[index] = 0 - textureframes[frametypeinfo].width / 2 + ((textureframes[frametypeinfo].width/16)*3);
		infobuttonyloc[index] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[index] = texturealertbutton.width / 2;
		infobuttonysize[index] = texturealertbutton.height / 2;
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButton[index].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[index].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Done";
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButtonText[index].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[index].GetComponent<Renderer>().material.color = infotextcolor;

		// The centred Play button in slot 1 is only set up when gamelistReady is non-zero for this
		// game; otherwise this method leaves slot 1 untouched.
		if (gamelistReady[gid] != 0)
		{
			index = 1;
			infobuttonactive[index] = 1;
			infobuttonaction[index] = infoactionplaygame;
			infobuttonxloc[index] = 0.0f;
			infobuttonyloc[index] = (textureframes[frametypeinfo].height / 2);
			infobuttonxsize[index] = texturealertbutton.width / 2;
			infobuttonysize[index] = texturealertbutton.height / 2;
			convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
			gobjInfoButton[index].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
			textmeshst = gobjInfoButtonText[index].GetComponent<TextMesh>();
			textmeshst.fontSize = (int)OBJfont1alertsize;
			textmeshst.characterSize = (int)OBJfont1basesize;
			textmeshst.alignment = TextAlignment.Center;
			textmeshst.text = "Play";
			convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
			gobjInfoButtonText[index].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
			gobjInfoButtonText[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
			gobjInfoButtonText[index].GetComponent<Renderer>().material.color = infotextcolor;
		}

		// Slot 3 (Friend) sits at -width/2 + 13·width/16 = +5·width/16, the mirror of Done. With a
		// 320-wide frame that is 100 right of centre.
		index = 3;
		infobuttonactive[index] = 1;
		infobuttonaction[index] = infoactionaddfriend;
		infobuttonxloc[index] = 0 - textureframes[frametypeinfo].width / 2 + ((textureframes[frametypeinfo].width / 16) * 13);
		infobuttonyloc[index] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[index] = texturealertbutton.width / 2;
		infobuttonysize[index] = texturealertbutton.height / 2;
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButton[index].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[index].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Friend";
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButtonText[index].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[index].GetComponent<Renderer>().material.color = infotextcolor;
	}

	/// <summary>
	/// Shows a finished game from the complist arrays. It uses the same infotype as the open-game
	/// board, and tells its buttons apart through the CG action codes.
	/// </summary>
	void initinfocompgameinfo(int gid)
	{
		infoindex = gid;

		infostatus = 1;
		infotype = infotypegameinfo;
		infotimer = infotimerset;

		TextMesh textmeshst = gobjInfoTitleText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Completed Game";

		textmeshst = gobjInfoMessageText.GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1questionsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		string strx = string.Empty;
		// Each complist row holds two players in columns 0 and 1. The column whose ID equals dbID
		// is the local player, so the other column names the opponent.
		if (complistID[infoindex, 0] == dbID)//me
		{
			// Wins and losses are decided by complistWinID matching dbID. On a win the opponent's
			// score is printed first; on a loss the player's own score is. For example, with the
			// player in column 0 losing 3 to 5, the text reads "3 pins - 5 pins".
			if (complistWinID[infoindex] == dbID)//u win
			{
				strx =  "You defeated\n"+complistName[infoindex, 1]+"\n";
				strx += complistScore[infoindex, 1] + " pins - " + complistScore[infoindex, 0] + " pins";
			}
			else
			{
				strx = "You lost to\n" + complistName[infoindex, 1]+"\n";
				strx += complistScore[infoindex, 0] + " pins - " + complistScore[infoindex, 1] + " pins";
			}
		}
		else
		{
			if (complistWinID[infoindex] == dbID)//u win
			{
				strx = "You defeated\n" + complistName[infoindex, 0]+"\n";
				strx += complistScore[infoindex, 0] + " pins - " + complistScore[infoindex, 1] + " pins";
			}
			else
			{
				strx = "You lost to\n" + complistName[infoindex, 0]+"\n";
				strx += complistScore[infoindex, 1] + " pins - " + complistScore[infoindex, 0] + " pins";
			}
		}

		// The game's complistCat entry is added as the last line for both outcomes.
		strx+="\n"+complistCat[infoindex];
		textmeshst.text = strx;

		infoxloc = wxsize / 2;
		infoyloc = 0 - textureframes[frametypeinfo].height * 2;
		infoxlocfinal = wxsize / 2;
		infoylocfinal = wysize / 2;
		infoxdist = infoxlocfinal - infoxloc;
		infoydist = infoylocfinal - infoyloc;

		float xpos, ypos;
		xpos = infoxloc;
		ypos = infoyloc - (textureframes[frametypeinfo].height / 2);
		ypos += gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y / 1.0f;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoTitleText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3(infotitlescale, infotitlescale, 0.0f);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		xpos = infoxloc;
		ypos = infoyloc;
		convertscreentodisplayxy(xpos, ypos, 1.0f);
		gobjInfoMessageText.transform.position = new Vector3(convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3(infomessagescale, infomessagescale, 0.0f);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		//init buttons
		int index = 0;
		infobuttonactive[index] = 1;
		infobuttonaction[index] = infoactiondoneCG;
		infobuttonxloc[index] = 0 - textureframes[frametypeinfo].width / 2 + ((textureframes[frametypeinfo].width / 16) * 3);
		infobuttonyloc[index] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[index] = texturealertbutton.width / 2;
		infobuttonysize[index] = texturealertbutton.height / 2;
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButton[index].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[index].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Done";
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButtonText[index].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[index].GetComponent<Renderer>().material.color = infotextcolor;

		// Slot 2 holds the centred Play Again button. Slot 1 is not written by this method.
		index = 2;
		infobuttonactive[index] = 1;
		infobuttonaction[index] = infoactionplayagain;
		infobuttonxloc[index] = 0.0f;
		infobuttonyloc[index] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[index] = texturealertbutton.width / 2;
		infobuttonysize[index] = texturealertbutton.height / 2;
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButton[index].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[index].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Play Again";
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButtonText[index].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[index].GetComponent<Renderer>().material.color = infotextcolor;

		index = 3;
		infobuttonactive[index] = 1;
		// Slot 3 uses infoactionaddfriendCG rather than infoactionaddfriend, so the handler can
		// tell that the friend request came from the completed-game board.
		infobuttonaction[index] = infoactionaddfriendCG;
		infobuttonxloc[index] = 0 - textureframes[frametypeinfo].width / 2 + ((textureframes[frametypeinfo].width / 16) * 13);
		infobuttonyloc[index] = (textureframes[frametypeinfo].height / 2);
		infobuttonxsize[index] = texturealertbutton.width / 2;
		infobuttonysize[index] = texturealertbutton.height / 2;
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButton[index].transform.position = new Vector3(convx, convy, infolayer - 1.0f);
		textmeshst = gobjInfoButtonText[index].GetComponent<TextMesh>();
		textmeshst.fontSize = (int)OBJfont1alertsize;
		textmeshst.characterSize = (int)OBJfont1basesize;
		textmeshst.alignment = TextAlignment.Center;
		textmeshst.text = "Friend";
		convertscreentodisplayxy(infobuttonxloc[index] + infoxloc, infobuttonyloc[index] + infoyloc, 1.0f);
		gobjInfoButtonText[index].transform.position = new Vector3(convx, convy, infolayer - 1.1f);
		gobjInfoButtonText[index].transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
		gobjInfoButtonText[index].GetComponent<Renderer>().material.color = infotextcolor;
	}

	/// <summary>
	/// Hides the first 25 entries of gobjPotion, which assumes that array has at least 25 elements.
	/// </summary>
	void clearboardobjects()
	{
		int a;
		for (a = 0; a < 25; a++)
		{
			gobjPotion[a].SetActive(false);
		}
	}
}
