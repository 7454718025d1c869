/*
 * Decides whether a new game may start or a challenge may be accepted, and builds the info popups
 * for running out of tokens, subscribing and removing ads. The two check methods return true when
 * play may go on; on false they have already built the matching popup, so callers only need to
 * stop. Each popup builder writes shared state: infostatus, infotype, infotimer, the title and
 * message TextMesh objects, the popup position fields, and the per-slot button arrays
 * (infobuttonactive, infobuttonaction, infobuttonxloc, infobuttonyloc, infobuttonxsize,
 * infobuttonysize). Every placement calls convertscreentodisplayxy, which leaves its result in
 * convx/convy, and the next line reads those fields straight away, so nothing may be put between
 * the two.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour,IStoreListener
{
	/// <summary>
	/// Returns true when the player can start another game. That is the case if any one of three
	/// holds: a positive token count, subscribed set to true, or a nonzero unlimitedtokens. Only
	/// when all three fail does it show the out-of-tokens popup. For example, tokens 0, subscribed
	/// false and unlimitedtokens 0 show the popup and return false.
	/// </summary>
	bool checktokensavailableplayagain ()
	{
		if (tokens > 0) {
			return true;
		}
		if (subscribed == true) {
			return true;
		}
		if (unlimitedtokens != 0) {
			return true;
		}
		// Showing the popup here is a side effect of the false result, so a caller that gets false
		// should not build its own message.
		initinfotokens ();
		return false;
	}
	/// <summary>
	/// gid indexes gamelistTurnCount and gamelistChallenge, so it must be a valid index into both
	/// arrays. The method allows the challenge whenever the turn count is anything other than
	/// exactly 1, or whenever the challenge entry is nonzero.
	/// </summary>
	bool checkacceptchallenge (int gid)
	{
		if (gamelistTurnCount [gid] != 1) {
			return true;
		}
		if (gamelistChallenge [gid] != 0) {
			return true;
		}
		// This is reached only when the turn count is 1 and the challenge entry is 0. The popup
		// built by initinfochallenge for that game is the only feedback before false is returned.
		initinfochallenge (gid);
		return false;
	}
	/// <summary>
	/// Builds the "Out of Tokens" popup from scratch: it resets the start and final positions,
	/// clears every button slot, and then fills slot 0 (Done) and slot 8 (store, action
	/// infoactionstore).
	/// </summary>
	void initinfotokens ()
	{
		playsound (soundidspirits);
		// Flags the popup as active, selects the no-tokens type and restarts infotimer from
		// infotimerset. Code that reads these fields can then tell which popup is up.
		infostatus = 1;
		infotype = infotypenotokens;
		infotimer = infotimerset;
		TextMesh tempTextMesh1 = gobjInfoTitleText.GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Out of Tokens";
		TextMesh tempTextMesh2 = gobjInfoMessageText.GetComponent<TextMesh> ();
		tempTextMesh2.fontSize = ((int)OBJfont1questionsize);
		tempTextMesh2.characterSize = ((int)OBJfont1basesize);
		tempTextMesh2.alignment = TextAlignment.Center;
		string s = "";
		float fxloc;
		float fyloc;
		// tokentime is divided by 1000 and then by 60, and the result is shown as minutes. For
		// example, 150000 gives 150 and then 2.5, which the int cast truncates to 2.
		int tokenmintime = (int)(tokentime / 1000 / 60);
		// Clamps the wait so the message never says 0 minutes or a negative count. For example,
		// 30000 becomes 0 after truncation and is shown as 1.
		if (tokenmintime < 1) {
			tokenmintime = 1;
		}
		s = "You have no Tokens to start a new game.\n";
		s = s + "A new Token will be available in " + (tokenmintime).ToString () + " minutes." + "\n\n";
		s = s + "You can Buy more Tokens in the Store.";
		tempTextMesh2.text = s;
		// The popup starts centered horizontally, at a y that is negative by two frame heights,
		// which is outside the 0..wysize range. Its final position is the screen center.
		infoxloc = wxsize/2;
		infoyloc = 0-textureframes [frametypeinfo].height*2;
		infoxlocfinal = wxsize/2;
		infoylocfinal = wysize/2;
		// The stored distances are final minus start. For example, with wysize 1000 and a frame
		// height of 300, the start y is -600, the final y is 500, and infoydist is 1100.
		infoxdist = infoxlocfinal-infoxloc;
		infoydist = infoylocfinal-infoyloc;
		fxloc = infoxloc;
		// The title is offset half a frame height from the popup center and then shifted back by
		// its own rendered height. Its bounds are read after its text was set above, so the height
		// reflects the new title.
		fyloc = infoyloc-textureframes [frametypeinfo].height / 2;
		fyloc = fyloc + gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y * 1f;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		// Depths are offsets from infolayer: -0.1 for the title and message, -1 for buttons and
		// -1.1 for button labels. This keeps each layer at a distinct z.
		gobjInfoTitleText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		// A z scale of 0 flattens the text mesh. The color is reset to opaque white so it does not
		// keep a tint or fade from an earlier popup.
		gobjInfoTitleText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		// The message text is placed at the popup center itself, with no vertical offset.
		fxloc = infoxloc;
		fyloc = infoyloc;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoMessageText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		// Hides every flagged slot among the first 12, so all the button arrays and object arrays
		// need at least 12 entries. Slots that are already inactive are skipped.
		for (int j = 0; j < 12; j++) {
			if (infobuttonactive [j] != 0) {
				infobuttonactive [j] = 0;
				gobjInfoButton [j].SetActive (false);
				gobjInfoButtonText [j].SetActive (false);
			}
		}
		// After the loop has cleared every slot, only slots 0 and 8 are flagged here.
		infobuttonactive [0] = 1;
		infobuttonaction [0] = infoactiondone;
		// The button x is relative to the popup center: -w/2 + 3w/16 = -5w/16. With a frame width
		// of 320 that is -160 + 60 = -100.
		infobuttonxloc [0] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 3;
		// The button row sits half a frame height from the center, which is the frame's edge.
		infobuttonyloc [0] = textureframes [frametypeinfo].height / 2;
		// Half the alert button texture size is stored per slot. These are half-extents around the
		// button position.
		infobuttonxsize [0] = texturealertbutton.width / 2;
		infobuttonysize [0] = texturealertbutton.height / 2;
		// The screen position is the slot offset plus the popup's current start position. The
		// buttons therefore begin with the popup, outside the screen.
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButton [0].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [0].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Done";
		// Repeats the same conversion so that convx/convy hold the button center again for the
		// label, which sits 0.1 further along z than the button.
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButtonText [0].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [0].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [0].GetComponent<Renderer>().material.color = infotextcolor;
		// STORE BUTTON
		infobuttonactive [8] = 1;
		infobuttonaction [8] = infoactionstore;
		// At 13/16 of the width, the offset is -w/2 + 13w/16 = +5w/16. With width 320 that is
		// +100, mirroring the Done button at -100.
		infobuttonxloc [8] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 13;
		infobuttonyloc [8] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [8] = texturealertbutton.width / 2;
		infobuttonysize [8] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [8] + infoxloc, infobuttonyloc [8] + infoyloc, 1f);
		gobjInfoButton [8].transform.position = new Vector3 (convx, convy, infolayer - 1f);

		tempTextMesh1 = gobjInfoButtonText [8].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		// The store button's label is set to empty text.
		tempTextMesh1.text = "";
		// OTHER TEXT
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [8] + infoyloc, 1f);
		gobjInfoButtonText [8].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [8].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [8].GetComponent<Renderer>().material.color = infotextcolor;
	}
	/// <summary>
	/// Builds the same out-of-tokens popup as initinfotokens with the same layout and text. The
	/// only difference is the store slot's action, which is infoactionstorefrommainmenu.
	/// </summary>
	void initinfotokens2 ()
	{
		playsound (soundidspirits);
		infostatus = 1;
		infotype = infotypenotokens;
		infotimer = infotimerset;
		TextMesh tempTextMesh1 = gobjInfoTitleText.GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Out of Tokens";
		TextMesh tempTextMesh2 = gobjInfoMessageText.GetComponent<TextMesh> ();
		tempTextMesh2.fontSize = ((int)OBJfont1questionsize);
		tempTextMesh2.characterSize = ((int)OBJfont1basesize);
		tempTextMesh2.alignment = TextAlignment.Center;
		string s = "";
		float fxloc;
		float fyloc;
		// The minute count is computed through an int cast and then widened into a long. It
		// follows the same truncation and clamp-to-1 rule as in initinfotokens.
		long tokenmintime = (int)(tokentime / 1000 / 60);
		if (tokenmintime < 1) {
			tokenmintime = 1;
		}
		s = "You have no Tokens to start a new game.\n";
		s = s + "A new Token will be available in " + (tokenmintime).ToString () + " minutes." + "\n\n";
		s = s + "You can Buy more Tokens in the Store.";
		tempTextMesh2.text = s;
		// Like initinfotokens, this resets the popup's start position, final position and travel
		// distances before placing the text and buttons.
		infoxloc = wxsize/2;
		infoyloc = 0-textureframes [frametypeinfo].height*2;
		infoxlocfinal = wxsize/2;
		infoylocfinal = wysize/2;
		infoxdist = infoxlocfinal-infoxloc;
		infoydist = infoylocfinal-infoyloc;
		fxloc = infoxloc;
		fyloc = infoyloc-textureframes [frametypeinfo].height / 2;
		fyloc = fyloc + gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y * 1f;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoTitleText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		fxloc = infoxloc;
		fyloc = infoyloc;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoMessageText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		for (int j = 0; j < 12; j++) {
			if (infobuttonactive [j] != 0) {
				infobuttonactive [j] = 0;
				gobjInfoButton [j].SetActive (false);
				gobjInfoButtonText [j].SetActive (false);
			}
		}
		infobuttonactive [0] = 1;
		infobuttonaction [0] = infoactiondone;
		infobuttonxloc [0] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 3;
		infobuttonyloc [0] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [0] = texturealertbutton.width / 2;
		infobuttonysize [0] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButton [0].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [0].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Done";
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButtonText [0].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [0].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [0].GetComponent<Renderer>().material.color = infotextcolor;
		// STORE BUTTON
		infobuttonactive [8] = 1;
		// This is the only line where this popup differs from initinfotokens: the store button
		// gets the main-menu store action.
		infobuttonaction [8] = infoactionstorefrommainmenu;
		infobuttonxloc [8] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 13;
		infobuttonyloc [8] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [8] = texturealertbutton.width / 2;
		infobuttonysize [8] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [8] + infoxloc, infobuttonyloc [8] + infoyloc, 1f);
		gobjInfoButton [8].transform.position = new Vector3 (convx, convy, infolayer - 1f);

		tempTextMesh1 = gobjInfoButtonText [8].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "";
		// OTHER TEXT
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [8] + infoyloc, 1f);
		gobjInfoButtonText [8].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [8].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [8].GetComponent<Renderer>().material.color = infotextcolor;
	}
	/// <summary>
	/// Rebuilds the out-of-tokens contents without touching infostatus or the position fields.
	/// Title, message and buttons are placed relative to the current infoxloc/infoyloc, wherever
	/// the popup already is.
	/// </summary>
	void initinfotokens3 ()
	{
		// Only the type and timer are reset; infostatus keeps its current value.
		infotype = infotypenotokens;
		infotimer = infotimerset;
		playsound (soundidspirits);
		TextMesh tempTextMesh1 = gobjInfoTitleText.GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Out of Tokens";
		TextMesh tempTextMesh2 = gobjInfoMessageText.GetComponent<TextMesh> ();
		tempTextMesh2.fontSize = ((int)OBJfont1questionsize);
		tempTextMesh2.characterSize = ((int)OBJfont1basesize);
		tempTextMesh2.alignment = TextAlignment.Center;
		string s = "";
		float fxloc;
		float fyloc;
		// The wait is converted to minutes the same way: divide by 1000 and then by 60, truncate,
		// and raise anything below 1 to 1.
		long tokenmintime = (int)(tokentime / 1000 / 60);
		if (tokenmintime < 1) {
			tokenmintime = 1;
		}
		s = "You have no Tokens to start a new game.\n";
		s = s + "A new Token will be available in " + (tokenmintime).ToString () + " minutes." + "\n\n";
		s = s + "You can Buy more Tokens in the Store.";
		tempTextMesh2.text = s;
		// There is no reset of the start or final position before this, so the layout uses
		// whatever infoxloc/infoyloc last held.
		fxloc = infoxloc;
		fyloc = infoyloc - textureframes [frametypeinfo].height / 2;
		fyloc = fyloc + gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y * 1f;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoTitleText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		fxloc = infoxloc;
		fyloc = infoyloc;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoMessageText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		// Clears every flagged slot among the first 12, as the other token popups do, before slots
		// 0 and 8 are flagged again.
		for (int j = 0; j < 12; j++) {
			if (infobuttonactive [j] != 0) {
				infobuttonactive [j] = 0;
				gobjInfoButton [j].SetActive (false);
				gobjInfoButtonText [j].SetActive (false);
			}
		}
		infobuttonactive [0] = 1;
		infobuttonaction [0] = infoactiondone;
		infobuttonxloc [0] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 3;
		infobuttonyloc [0] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [0] = texturealertbutton.width / 2;
		infobuttonysize [0] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButton [0].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [0].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Done";
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButtonText [0].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [0].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [0].GetComponent<Renderer>().material.color = infotextcolor;
		// STORE BUTTON
		infobuttonactive [8] = 1;
		// The store slot uses infoactionstore, the same action as in initinfotokens.
		infobuttonaction [8] = infoactionstore;
		infobuttonxloc [8] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 16 * 13;
		infobuttonyloc [8] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [8] = texturealertbutton.width / 2;
		infobuttonysize [8] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [8] + infoxloc, infobuttonyloc [8] + infoyloc, 1f);
		gobjInfoButton [8].transform.position = new Vector3 (convx, convy, infolayer - 1f);

		tempTextMesh1 = gobjInfoButtonText [8].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "";
		// OTHER TEXT
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [8] + infoyloc, 1f);
		gobjInfoButtonText [8].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [8].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [8].GetComponent<Renderer>().material.color = infotextcolor;
	}
	/// <summary>
	/// Builds the "Subscribe" popup. It has a Cancel button in slot 0 (infoactiondone) and a
	/// Subscribe button in slot 1 (infoactionsubscribe). It plays no sound and does not run the
	/// slot-clearing loop, so any other slots still flagged in infobuttonactive stay flagged.
	/// </summary>
	void initinfosubscribe ()
	{
		// Sets the popup as active with the subscribe type and a fresh timer, so code that reads
		// these fields sees the subscribe popup.
		infostatus = 1;
		infotype = infotypesubscribe;
		infotimer = infotimerset;
		TextMesh tempTextMesh1 = gobjInfoTitleText.GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Subscribe";
		TextMesh tempTextMesh2 = gobjInfoMessageText.GetComponent<TextMesh> ();
		tempTextMesh2.fontSize = ((int)OBJfont1questionsize);
		tempTextMesh2.characterSize = ((int)OBJfont1basesize);
		tempTextMesh2.alignment = TextAlignment.Center;
		string s = "";
		float fxloc;
		float fyloc;
		s = "If you Subscribe to Trivia Voodoo you can\n";
		s = s + "play as many games as you want." + "\n\n";
		s = s + "Ads are also removed from the\ngame when you are subscribed.";
		tempTextMesh2.text = s;
		// Uses the same start, final and distance setup as the token popups: centered x, a start y
		// two frame heights negative, and the screen center as the final position.
		infoxloc = wxsize/2;
		infoyloc = 0-textureframes [frametypeinfo].height*2;
		infoxlocfinal = wxsize/2;
		infoylocfinal = wysize/2;
		infoxdist = infoxlocfinal-infoxloc;
		infoydist = infoylocfinal-infoyloc;
		fxloc = infoxloc;
		// The title is offset half a frame height from the center and corrected by its own
		// rendered height. Its bounds come from the "Subscribe" text set above.
		fyloc = infoyloc-textureframes [frametypeinfo].height / 2;
		fyloc = fyloc + gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y * 1f;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoTitleText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		fxloc = infoxloc;
		fyloc = infoyloc;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoMessageText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		// CANCEL BUTTON
		infobuttonactive [0] = 1;
		infobuttonaction [0] = infoactiondone;
		// With two buttons, they sit at quarter points: -w/2 + w/4 = -w/4 for Cancel. With width
		// 320 that is -80.
		infobuttonxloc [0] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 4;
		infobuttonyloc [0] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [0] = texturealertbutton.width / 2;
		infobuttonysize [0] = texturealertbutton.height / 2;
		// Both buttons are placed from the popup's start position plus their slot offsets, so they
		// begin with the popup.
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButton [0].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [0].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Cancel";
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButtonText [0].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [0].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [0].GetComponent<Renderer>().material.color = infotextcolor;
		// SUBSCRIBE BUTTON
		infobuttonactive [1] = 1;
		infobuttonaction [1] = infoactionsubscribe;
		// -w/2 + 3w/4 = +w/4 puts Subscribe at +80 for width 320, mirroring Cancel around the
		// center.
		infobuttonxloc [1] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 4 * 3;
		infobuttonyloc [1] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [1] = texturealertbutton.width / 2;
		infobuttonysize [1] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [1] + infoyloc, 1f);
		gobjInfoButton [1].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [1].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Subscribe";
		// The label is placed at the same converted point as its button, 0.1 further along z.
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [1] + infoyloc, 1f);
		gobjInfoButtonText [1].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [1].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [1].GetComponent<Renderer>().material.color = infotextcolor;
	}
	/// <summary>
	/// Builds the "Remove Ads" popup with the same two-button layout as initinfosubscribe. Slot 1
	/// is labelled "Purchase" and runs infoactionremoveads. Like initinfosubscribe, it neither
	/// plays a sound nor clears the other slots.
	/// </summary>
	void initinforemoveads ()
	{
		infostatus = 1;
		// Sets the popup as active with the remove-ads type and a fresh timer.
		infotype = infotyperemoveads;
		infotimer = infotimerset;
		TextMesh tempTextMesh1 = gobjInfoTitleText.GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Remove Ads";
		TextMesh tempTextMesh2 = gobjInfoMessageText.GetComponent<TextMesh> ();
		tempTextMesh2.fontSize = ((int)OBJfont1questionsize);
		tempTextMesh2.characterSize = ((int)OBJfont1basesize);
		tempTextMesh2.alignment = TextAlignment.Center;
		string s = "";
		float fxloc;
		float fyloc;
		s = "This will remove all Ads from\n";
		s = s + "Trivia Voodoo." + "\n\n";
		s = s + "You will still be able to\nwatch Video Ads to earn\nCoins to spend in the game.";
		tempTextMesh2.text = s;
		// Resets the start, final and distance fields in the same way as the other full builders.
		// With wysize 1000 and frame height 300, that gives start y -600 and infoydist 1100.
		infoxloc = wxsize/2;
		infoyloc = 0-textureframes [frametypeinfo].height*2;
		infoxlocfinal = wxsize/2;
		infoylocfinal = wysize/2;
		infoxdist = infoxlocfinal-infoxloc;
		infoydist = infoylocfinal-infoyloc;
		fxloc = infoxloc;
		// The title offset uses the rendered height of the "Remove Ads" text that was just
		// assigned.
		fyloc = infoyloc-textureframes [frametypeinfo].height / 2;
		fyloc = fyloc + gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y * 1f;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoTitleText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoTitleText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoTitleText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		fxloc = infoxloc;
		fyloc = infoyloc;
		convertscreentodisplayxy (fxloc, fyloc, 1f);
		gobjInfoMessageText.transform.position = new Vector3 (convx, convy, infolayer - 0.1f);
		gobjInfoMessageText.transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoMessageText.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
		// CANCEL BUTTON
		infobuttonactive [0] = 1;
		infobuttonaction [0] = infoactiondone;
		// Cancel is at -w/4 relative to the center, and its slot half-size comes from the alert
		// button texture.
		infobuttonxloc [0] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 4;
		infobuttonyloc [0] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [0] = texturealertbutton.width / 2;
		infobuttonysize [0] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButton [0].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [0].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Cancel";
		convertscreentodisplayxy (infobuttonxloc [0] + infoxloc, infobuttonyloc [0] + infoyloc, 1f);
		gobjInfoButtonText [0].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [0].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [0].GetComponent<Renderer>().material.color = infotextcolor;
		// REMOVE ADS BUTTON
		infobuttonactive [1] = 1;
		infobuttonaction [1] = infoactionremoveads;
		// Purchase is at +w/4, mirroring Cancel. Both sit on the row half a frame height from the
		// center.
		infobuttonxloc [1] = 0 - textureframes [frametypeinfo].width / 2 + textureframes [frametypeinfo].width / 4 * 3;
		infobuttonyloc [1] = textureframes [frametypeinfo].height / 2;
		infobuttonxsize [1] = texturealertbutton.width / 2;
		infobuttonysize [1] = texturealertbutton.height / 2;
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [1] + infoyloc, 1f);
		gobjInfoButton [1].transform.position = new Vector3 (convx, convy, infolayer - 1f);
		tempTextMesh1 = gobjInfoButtonText [1].GetComponent<TextMesh> ();
		tempTextMesh1.fontSize = ((int)OBJfont1alertsize);
		tempTextMesh1.characterSize = ((int)OBJfont1basesize);
		tempTextMesh1.alignment = TextAlignment.Center;
		tempTextMesh1.text = "Purchase";
		// The label reuses the Purchase button's converted position and sits at depth -1.1 from
		// infolayer.
		convertscreentodisplayxy (infobuttonxloc [1] + infoxloc, infobuttonyloc [1] + infoyloc, 1f);
		gobjInfoButtonText [1].transform.position = new Vector3 (convx, convy, infolayer - 1.1f);
		gobjInfoButtonText [1].transform.localScale = new Vector3 (1, 1, 0);
		gobjInfoButtonText [1].GetComponent<Renderer>().material.color = infotextcolor;
	}
}
