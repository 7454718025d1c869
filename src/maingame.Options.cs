/*
 * Builds the options screen as ten frames: title, sound, music, auto pins, reset hints, name,
 * help, feedback, random challengers and done. Each frame is written into the partial maingame
 * class's parallel per-frame arrays at a slot index returned by getframeindex. For each frame,
 * initoptions sets a fixed or slightly randomized position and derives swing target, anchor and
 * distances from frameswinglength. It then picks a texture, places the objects through
 * convertscreentodisplayxy and fills the TextMesh label from gamedata or acceptchallenges.
 * addclutter and initframeswing then run once all frames exist. inittransitionplaymenu tears down
 * main-menu objects, logo and plaques, then switches gamestate and builds the play-menu
 * background.
 */
using UnityEngine;
using System.IO;

using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Sets gamestate to the options state first, then fills ten frame slots in a fixed order, each
	/// block repeating the same pattern. Every block writes the same set of per-frame arrays for
	/// its index: status, drop time, timer, position, final position, anchor, distances, scale,
	/// alpha and action. The block then sets the sprite, text and active flags, so a new option
	/// frame needs every one of those arrays set to match.
	/// </summary>
	void initoptions() {
		
		gamestate = gamestateoptions;
		
		// TITLE FRAME
		
		int frameindex = getframeindex();
		
		// Status 1 is written for all ten frames built here.
		framestatus[frameindex] = 1;
		
		// Drop time and timer both start at framedroptimeset, so each frame begins with its timer
		// equal to its full drop time.
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// The title is placed at half of wxsize on x, the same x the Done frame uses.
		framexloc[frameindex] = wxsize / 2;
		frameyloc[frameindex] = 175;
		// The title height gets a random offset of 0 to 31, because the int overload of
		// Random.Range excludes its upper bound, so the title rests between y 175 and 206.
		frameyloc[frameindex] += UnityEngine.Random.Range(0, 32);
		
		// The title's framezloc is framelayer - 10, lower than every other frame here, which use
		// +2, +4, +6 and +20.
		framezloc[frameindex] = framelayer - 10;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		// The final y is the start y minus frameswinglength; for example, a start y of 190 with a
		// swing length of 40 gives 150.
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		// This reduces to (y - frameswinglength) - y = -frameswinglength, so the anchor y is the
		// same for every frame whatever its start; with a swing length of 40 it is -40.
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		// framexdist is always 0, because final x and anchor x both copy framexloc. frameydist
		// works out to the start y: with start 190 and swing 40 it is (190 - 40) - (-40) = 190.
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		// Unit scale and full alpha are set the same way for every frame in this method.
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		// The action value tags what this frame is; the title gets frameactiontitle, and each
		// later block sets its own.
		frameaction[frameindex] = frameactiontitle;
		
		// The next two lines read convx and convy right after this call and take the frame's
		// display position from those shared fields. Any conversion of another point placed
		// between them would move this frame.
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		// The text sits 0.1 lower on z than its sprite, so label and frame never share a depth;
		// both use framelayer rather than the framezloc set above.
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		// The centered pivot and a Rect covering the whole texture make the sprite the full image
		// centered on its position; pixelsPerUnit of 1 maps one texture pixel to one world unit.
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypetitle].width, textureframes[frametypetitle].height);
		// A new Sprite is created from the texture for each frame every time initoptions runs.
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypetitle], loc, pv, 1f);
		
		// A z scale of 0 flattens the object on depth while x and y stay at 1.
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		// Rotation is added only after position, sprite and scale are set for this slot.
		addframerotation(frameindex);
		
		TextMesh texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		// characterSize is a float property, but the value goes through an int cast, so any
		// fraction in OBJfontsize is dropped; 2.7 gives 2.
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// The title label is fixed text, unlike the toggle frames, which read their settings.
		texttext.text = "Options";
		
		// Sprite and text are activated only after all of their fields are filled.
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);
		
		// SOUND FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// Sound sits at a fixed (500, 350) with no random offset.
		framexloc[frameindex] = 500;
		frameyloc[frameindex] = 350;
		
		// Sound and music both use framelayer + 2.
		framezloc[frameindex] = framelayer + 2;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionsound;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		// frametypesoundmusic is shared by the sound, music, auto pins, reset hints, help and
		// feedback frames.
		loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// The label shows the current sound setting as ON or OFF, read once when the screen is
		// built.
		if(gamedata.soundflag == true)
			texttext.text = "Sound: ON";
		else
			texttext.text = "Sound: OFF";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);
		
		// MUSIC FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// Music sits at a fixed (1200, 420).
		framexloc[frameindex] = 1200;
		frameyloc[frameindex] = 420;
		
		framezloc[frameindex] = framelayer + 2;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionmusic;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// The music label reflects gamedata.musicflag at build time.
		if(gamedata.musicflag == true)
			texttext.text = "Music: ON";
		else
			texttext.text = "Music: OFF";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);
		
		
		// AUTO PINS FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// Auto pins sits at a fixed (1400, 725), with the same x as the challengers frame below
		// it.
		framexloc[frameindex] = 1400;
		frameyloc[frameindex] = 725;
		
		// Auto pins and challengers both use framelayer + 6.
		framezloc[frameindex] = framelayer + 6;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionautopins;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// The label shows gamedata.autopins as ON or OFF.
		if(gamedata.autopins == true)
			texttext.text = "Auto Pins: ON";
		else
			texttext.text = "Auto Pins: OFF";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);

		// RESET HINTS FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// Reset hints sits at a fixed (1300, 575) with framelayer + 4.
		framexloc[frameindex] = 1300;
		frameyloc[frameindex] = 575;
		
		framezloc[frameindex] = framelayer + 4;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionresethints;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// Reset hints shows fixed text with no state in its label.
		texttext.text = "Reset Hints";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);

		// NAME FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		framexloc[frameindex] = 570;
		// Random.Range with int arguments excludes 50, so x lands in 570–619 and y in 520–569,
		// with a fresh offset on each call to initoptions.
		framexloc[frameindex] += UnityEngine.Random.Range(0, 50);
		frameyloc[frameindex] = 520;
		frameyloc[frameindex] += UnityEngine.Random.Range(0, 50);
		
		framezloc[frameindex] = framelayer + 4;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];

		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];

		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionrename;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		// The name frame is the only one drawn from frametyperename.
		loc = new Rect(0, 0, textureframes[frametyperename].width, textureframes[frametyperename].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametyperename], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// If UserName is null, C# concatenation treats it as empty, so the label becomes just a
		// line break followed by RENAME.
		texttext.text = gamedata.UserName + "\nRENAME";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);

		// HELP FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		framexloc[frameindex] = 450;
		// Help lands at x 450–499 and y 725–774, since the upper bound 50 is excluded.
		framexloc[frameindex] += UnityEngine.Random.Range(0, 50);
		frameyloc[frameindex] = 725;
		frameyloc[frameindex] += UnityEngine.Random.Range(0, 50);
		
		framezloc[frameindex] = framelayer + 4;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];

		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];

		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionhelp;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		texttext.text = "HELP";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);

		// FEEDBACK FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		framexloc[frameindex] = 450;
		// Feedback shares help's x range of 450–499; its y range of 875–924 starts 150 below
		// help's base, so the two y ranges cannot overlap.
		framexloc[frameindex] += UnityEngine.Random.Range(0, 50);
		frameyloc[frameindex] = 875;
		frameyloc[frameindex] += UnityEngine.Random.Range(0, 50);
		
		framezloc[frameindex] = framelayer + 4;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionfeedback;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		loc = new Rect(0, 0, textureframes[frametypesoundmusic].width, textureframes[frametypesoundmusic].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypesoundmusic], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;

		texttext.text = "FEEDBACK";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);

		// ACCEPT CHALLENGES FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// The challengers frame sits at a fixed (1400, 920).
		framexloc[frameindex] = 1400;
		frameyloc[frameindex] = 920;
		
		framezloc[frameindex] = framelayer + 6;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		// The stored action is the opposite of the current setting: when acceptchallenges is
		// nonzero the frame carries frameactionacceptchallengesoff, and when it is 0 it carries
		// frameactionacceptchallengeson.
		if(acceptchallenges != 0)
			frameaction[frameindex] = frameactionacceptchallengesoff;
		else
			frameaction[frameindex] = frameactionacceptchallengeson;

		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		// The challengers frame alone uses frametypechallenges.
		loc = new Rect(0, 0, textureframes[frametypechallenges].width, textureframes[frametypechallenges].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypechallenges], loc, pv, 1f);
		
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		addframerotation(frameindex);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		// Unlike the action, the label shows the current setting: any nonzero acceptchallenges
		// reads ON and 0 reads OFF.
		if(acceptchallenges != 0)
			texttext.text = "Allow Random\nChallengers: ON";
		else
			texttext.text = "Allow Random\nChallengers: OFF";
		
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);

		// DONE FRAME
		
		frameindex = getframeindex();
		
		framestatus[frameindex] = 1;
		
		framedroptime[frameindex] = framedroptimeset;
		
		frametimer[frameindex] = framedroptimeset;
		
		// Done is centered at half of wxsize, at y 950.
		framexloc[frameindex] = wxsize / 2;
		frameyloc[frameindex] = 950;
		
		// framelayer + 20 is the highest framezloc of the ten frames.
		framezloc[frameindex] = framelayer + 20;
		
		framexlocfinal[frameindex] = framexloc[frameindex];
		frameylocfinal[frameindex] = frameyloc[frameindex] - frameswinglength;
		
		frameanchorxloc[frameindex] = framexloc[frameindex];
		frameanchoryloc[frameindex] = frameylocfinal[frameindex] - frameyloc[frameindex];
		
		framexdist[frameindex] = framexlocfinal[frameindex] - frameanchorxloc[frameindex];
		frameydist[frameindex] = frameylocfinal[frameindex] - frameanchoryloc[frameindex];
		
		framexscale[frameindex] = 1f;
		frameyscale[frameindex] = 1f;
		
		framealpha[frameindex] = 1f;
		frameaction[frameindex] = frameactionoptionsdone;
		
		convertscreentodisplayxy(framexloc[frameindex], frameyloc[frameindex], 1f);
		
		gobjFrames[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer);
		gobjFramesText[frameindex].transform.position = new UnityEngine.Vector3(convx, convy, framelayer - 0.1f);
		
		pv = new UnityEngine.Vector2(0.5f, 0.5f);
		// Done alone uses frametypedone.
		loc = new Rect(0, 0, textureframes[frametypedone].width, textureframes[frametypedone].height);
		gobjFrames[frameindex].GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(textureframes[frametypedone], loc, pv, 1f);
		
		// Of the ten frames, Done is the only one that gets no addframerotation call.
		gobjFrames[frameindex].transform.localScale = new UnityEngine.Vector3(1, 1, 0);
		
		texttext = gobjFramesText[frameindex].GetComponent<TextMesh>();
		
		texttext.fontSize = (int)OBJbasefontsize;
		texttext.characterSize = (int)OBJfontsize;
		
		texttext.alignment = TextAlignment.Center;
		
		texttext.text = "Done";
		
		// After this last frame is activated, addclutter runs and then initframeswing, so
		// initframeswing sees all ten frames with their swing values already set.
		gobjFrames[frameindex].SetActive(true);
		gobjFramesText[frameindex].SetActive(true);
		
		// clutter
		
		addclutter();
		
		// init item
		initframeswing();
	}

	/// <summary>
	/// Leaves the main menu in a fixed order: menu objects, logo and plaques are removed first,
	/// gamestate then switches to the play-menu transition, and initbgplaymenu runs last.
	/// </summary>
	void inittransitionplaymenu() {
		
		// Main-menu objects are removed before anything else in the transition.
		cleanmainmenuobjects();
		
		clearlogo();
		// Plaques go last among the teardown steps, after the logo.
		removeplaques();
		
		// The state changes only after teardown, so the transition state is already in place when
		// initbgplaymenu runs.
		gamestate = gamestatetransitionplaymenu;
		
		// The play-menu background is built as the final step, after the old objects are gone.
		initbgplaymenu();
	}
}
