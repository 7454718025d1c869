/*
 * Runs the per-frame animations and setup steps for a board turn: a flying and spinning tarot
 * card, a potion icon that pops and slides to the shelf, fading question and answer boxes, a
 * staged logo intro, and pins placed on two dolls. Each handle method is a state machine on an
 * integer status field, advanced by Time.deltaTime, and the init methods set those fields and
 * start positions. A question starts in inittransitionquestion, whose icon reaches the end of its
 * pop in handleicon and then builds the question and cards. A result waits in handleresult until
 * the pin heads finish, then dispatches. convertscreentodisplayxy hands its result through convx
 * and convy, and getyoupinloc and getopppinloc hand theirs through marksxloc and marksyloc, so
 * each read must follow its call.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Moves the card through statuses 1 (fly while unwinding z), 2 (spin on a timer), 3 (faster
	/// spin while shrinking) and 4 (destroyed). The status checks are separate ifs, so a stage that
	/// ends can pass straight into the next one in the same frame. The x tilt eases to zero in
	/// every status.
	/// </summary>
	void handletarotcard()
	{
		if (gobjcard==null) {
			return;
		}

		//xrot

		float rotxrot = 80.0f;
		// At 80 degrees per second, a tilt of 40 degrees reaches zero after half a second.
		rotxrot*=Time.deltaTime;
		cardxrot-=rotxrot;

		if (cardxrot<0.0f) {
			cardxrot=0.0f;
		}

		if (cardstatus==1) {

			//zrot

			if (cardzrot!=0) {

				// Values below 180 wind down toward zero. Values of 180 or more are raised
				// toward 360, which is zero again.
				if (cardzrot<180.0f) {

					float rotzrot = 120.0f;
					rotzrot*=Time.deltaTime;
					cardzrot-=rotzrot;
					if (cardzrot<0.0f) {
						cardzrot=0.0f;
					}

				} else {

					float rotzrot = 120.0f;
					rotzrot*=Time.deltaTime;
					cardzrot+=rotzrot;
					if (cardzrot>=360.0f) {
						cardzrot=0.0f;
					}

				}

			}

			// Each axis moves by its total distance divided by plaquetimeset per second, so the
			// trip takes plaquetimeset seconds. For example, a distance of 600 over 2 seconds
			// moves 300 per second.
			float moveamount = cardxdist/plaquetimeset;
			moveamount*=Time.deltaTime;
			cardxloc+=moveamount;

			moveamount = cardydist/plaquetimeset;
			moveamount*=Time.deltaTime;
			cardyloc+=moveamount;

			// Arrival is judged on y alone and x is not clamped. Status 2 is reached only if
			// cardyloc decreases toward cardylocfinal.
			if (cardyloc<cardylocfinal) {
				cardyloc=cardylocfinal;
				cardstatus=2;
				cardtimer=plaquetimeset;
			}
		}

		// The spin and its timer stop while the card hint is showing, and they resume once
		// gamestate changes.
		if (cardstatus==2 && gamestate!=gamestatetransitioncardhint) {

			//zrot

			float rotzrot = 720.0f;
			rotzrot*=Time.deltaTime;
			// Adding 360 keeps the angle in the 0 to 360 range after each step.
			cardzrot-=rotzrot;
			if (cardzrot<0.0f) {
				cardzrot+=360.0f;
			}

			cardtimer-=Time.deltaTime;
			if (cardtimer<0.0f) {
				cardstatus=3;
				cardtimer=1.0f;
			}
		}

		if (cardstatus==3) {

			//zrot

			float rotzrot = 1440.0f;
			rotzrot*=Time.deltaTime;
			cardzrot-=rotzrot;
			if (cardzrot<0.0f) {
				cardzrot+=360.0f;
			}

			// Shrinks by 1 per second over the one-second timer, so the scale falls by about 1.0
			// in total.
			float fadeamount = 1.0f;
			fadeamount*=Time.deltaTime;
			cardscale-=fadeamount;

			cardtimer-=Time.deltaTime;
			if (cardtimer<0.0f) {
				cardstatus=4;
				cardtimer=1.5f;
			}
		}

		// Screen coordinates become display coordinates here, and the next line reads them from
		// convx and convy.
		convertscreentodisplayxy(cardxloc,cardyloc,1);
		gobjcard.transform.position=new Vector3(convx,convy,tarotcardfloatlayer);

		// Resetting to identity before Rotate makes the angles absolute each frame instead of
		// adding up across frames.
		gobjcard.transform.localRotation=Quaternion.identity;
		gobjcard.transform.Rotate(cardxrot,0,cardzrot);
		gobjcard.transform.localScale=new Vector3(cardscale,cardscale,0);

		// The card is placed once more and then destroyed. Unity's == reports destroyed objects as
		// null, so the check at the top stops later calls.
		if (cardstatus==4) {
			Destroy(gobjcard,0);
		}
	}

	/// <summary>
	/// Statuses: 1 grows the icon to 1.2, 2 settles it to 1.0, 3 slides it to the shelf, 4 holds
	/// it, 5 shrinks it out and hides it, 10 and 11 pulse it to 0.5, and 12 holds it. A status with
	/// no branch keeps the last position and scale.
	/// </summary>
	void handleicon()
	{
		if (iconstatus==0) {
			return;
		}

		if (iconstatus==1) {

			// At 2 per second, the icon grows from 0 past 1.2 in about 0.6 seconds.
			float moveamount = 2.0f;
			moveamount*=Time.deltaTime;
			iconscale+=moveamount;
			if (iconscale>1.2f) {
				iconstatus=2;
			}
		}

		if (iconstatus==2) {

			float moveamount = 2.0f;
			moveamount*=Time.deltaTime;
			iconscale-=moveamount;
			if (iconscale<1.0f) {
				iconscale=1.0f;
				iconstatus=3;
				icontimer=icontimerset;
				// During a question transition, the question and tarot cards are created only once
				// the pop has settled.
				if (gamestate==gamestatetransitionquestion) {
					initquestion(questionindex);
					createtarotcards();
				}
			}
		}

		if (iconstatus==3) {

			float moveamount = iconydist/icontimerset;
			moveamount*=Time.deltaTime;
			iconyloc+=moveamount;

			moveamount = iconxdist/icontimerset;
			moveamount*=Time.deltaTime;
			iconxloc+=moveamount;

			// This rate is always 1, so icontimer counts down in real seconds.
			moveamount = icontimerset/icontimerset;
			moveamount*=Time.deltaTime;
			icontimer-=moveamount;

			if (icontimer<0.0f) {
				iconstatus=4;
			}
		}

		// Status 5 is started by clearicon. The return skips the SetActive(true) at the end, so
		// the hidden icon stays hidden.
		if (iconstatus==5) {

			float moveamount = 2.0f;
			moveamount*=Time.deltaTime;
			iconscale-=moveamount;
			if (iconscale<0.0f) {
				iconscale=0.0f;
				iconstatus=0;
				gobjIcon[iconindex].SetActive(false);
				return;
			}
		}

		if (iconstatus==10) {

			// About 1.67 per second, so a scale of 0.5 reaches 1.0 in 0.3 seconds.
			float moveamount = 0.5f/0.3f;
			moveamount*=Time.deltaTime;
			iconscale+=moveamount;
			if (iconscale>1.0f) {
				iconstatus=11;
			}
		}

		if (iconstatus==11) {

			// At 2.5 per second, the icon drops from about 1.0 to 0.5 in 0.2 seconds.
			float moveamount = 2.5f;
			moveamount*=Time.deltaTime;
			iconscale-=moveamount;
			if (iconscale<0.5f) {
				iconscale=0.5f;
				iconstatus=12;
			}
		}

		convertscreentodisplayxy(iconxloc,iconyloc,1);
		gobjIcon[iconindex].transform.position=new Vector3(convx,convy,iconlayer);

		gobjIcon[iconindex].transform.localScale=new Vector3(iconscale,iconscale,0);
		// The icon is reactivated every frame for any status that reaches this point.
		gobjIcon[iconindex].SetActive(true);


	}

	/// <summary>
	/// Only sets the status; the shrinking and hiding happen over the next handleicon frames.
	/// </summary>
	void clearicon()
	{
		iconstatus=5;
	}



	/// <summary>
	/// Builds five hidden pin-head sprites from texturepinhead, with a centre pivot and one pixel
	/// per unit. pinheadscale must already hold a value for each slot.
	/// </summary>
	void createpinheadobjects()
	{
		int i;

		for (i=0;i<5;i++) {

			//pinhead

			gobjPinhead[i]=new GameObject();
			gobjPinhead[i].name="Pinhead "+i;
			gobjPinhead[i].AddComponent<SpriteRenderer>();
			gobjPinhead[i].GetComponent<SpriteRenderer>().sprite=new Sprite();
			// pv and loc are shared fields reused as scratch values for Sprite.Create.
			pv.x=0.5f;
			pv.y=0.5f;
			loc.x=0.0f;
			loc.y=0.0f;
			loc.width=texturepinhead.width;
			loc.height=texturepinhead.height;
			gobjPinhead[i].GetComponent<SpriteRenderer>().sprite=Sprite.Create(texturepinhead,loc,pv,1.0f);

			gobjPinhead[i].transform.localScale=new Vector3(pinheadscale[i],pinheadscale[i],0);

			gobjPinhead[i].SetActive(false);
		}
	}

	/// <summary>
	/// Acts only for the remove-pin icon and only while the player has at least one pin. After the
	/// decrement, youpins indexes the last recorded pin: for example, 3 pins become 2, and the puff
	/// appears at youlocsvals[2].
	/// </summary>
	void checkremovepinhead()
	{
		if(iconindex!=questiontyperemovepin) {
			return;
		}

		if (youpins==0) {
			return;
		}

		youpins--;
		drawyoupins--; //visual/local only

		float x;
		float y;

		// The x value is mirrored from the doll's right edge, the same way initpinhead places the
		// player's pins.
		x=dollsxloc[0]+texturedolls[0].width/2-youlocsvals[youpins,0];
		y=dollsyloc[0]-texturedolls[0].height/2+youlocsvals[youpins,1];

		createeffect(-1,"magic_puff_red",x,y,touchlayer);
	}

	/// <summary>
	/// Returns false only when manual pin placement is started. The normal pin, double pin and
	/// spirit pin types pin the opponent (1) on a correct answer. A wrong spirit pin answer and any
	/// cursed pin, right or wrong, pin the player (0). Other icon types do nothing and return true.
	/// </summary>
	bool checkinitpinhead(bool correct)
	{
		if (correct) {

			if(iconindex==questiontypepin) {
				manualpincount=1;
				if (gamedata.autopins) {
					initpinhead(1,iconxloc,iconyloc);
					return true;
				} else {
					initmanualpins();
					return false;
				}
			}

			if(iconindex==questiontypedoublepin) {
				// The count is set before the branch so that manual placement knows how many pins
				// to expect.
				manualpincount=2;
				if (gamedata.autopins) {
					initpinhead(1,iconxloc,iconyloc);
					// Each call takes its own free slot out of five, so a double pin can place
					// only one pin, or none, if the slots are busy.
					initpinhead(1,iconxloc,iconyloc);
					return true;
				} else {
					initmanualpins();
					return false;
				}
			}

			if(iconindex==questiontypespiritpin) {
				manualpincount=1;
				if (gamedata.autopins) {
					initpinhead(1,iconxloc,iconyloc);
					return true;
				} else {
					initmanualpins();
					return false;
				}
			}

		} else {

			if(iconindex==questiontypespiritpin) {
				manualpincount=1;
				initpinhead(0,iconxloc,iconyloc);
				return true;
			}

		}


		if(iconindex==questiontypecursedpin) {
			manualpincount=1;
			initpinhead(0,iconxloc,iconyloc);
			return true;
		}

		return true;
	}

	/// <summary>
	/// Each box goes 1 (fade in at 0.4 per second, 2.5 seconds) → 2 (scale up at 0.1 per second to
	/// 1) → 3 (hold) → 4 (shrink to 0.9) → 5 (fade out at 1 per second) → 0. The checks are
	/// separate ifs, so one frame can finish a stage and start the next.
	/// </summary>
	void handlequestionanimation()
	{
		int i;

		if (qboxstate==1) {

			float fadeamount = 0.4f;
			fadeamount*=Time.deltaTime;
			qboxfade+=fadeamount;
			if (qboxfade>=1.0f) {
				qboxfade=1.0f;
				qboxstate=2;
			}
		}

		if (qboxstate==2) {

			float fadeamount = 0.1f;
			fadeamount*=Time.deltaTime;
			qboxscale+=fadeamount;
			if (qboxscale>=1.0f) {
				qboxscale=1.0f;
				qboxstate=3;
			}
		}

		if (qboxstate==4) {

			float fadeamount = 0.2f;
			fadeamount*=Time.deltaTime;
			qboxscale-=fadeamount;
			if (qboxscale<0.9f) {
				qboxscale=0.9f;
				qboxstate=5;
			}
		}

		if (qboxstate==5) {

			float fadeamount = 1.0f;
			fadeamount*=Time.deltaTime;
			qboxfade-=fadeamount;
			if (qboxfade<=0.0f) {
				qboxfade=0.0f;
				qboxstate=0;
			}
		}

		for(i=0;i<5;i++) {

			if (aboxstate[i]==1) {

				float fadeamount = 0.4f;
				fadeamount*=Time.deltaTime;
				aboxfade[i]+=fadeamount;
				if (aboxfade[i]>=1.0f) {
					aboxfade[i]=1.0f;
					aboxstate[i]=2;
				}
			}

			if (aboxstate[i]==2) {

				float fadeamount = 0.1f;
				fadeamount*=Time.deltaTime;
				aboxscale[i]+=fadeamount;
				if (aboxscale[i]>=1.0f) {
					aboxscale[i]=1.0f;
					aboxstate[i]=3;
				}
			}

			if (aboxstate[i]==4) {

				float fadeamount = 0.2f;
				fadeamount*=Time.deltaTime;
				aboxscale[i]-=fadeamount;
				if (aboxscale[i]<0.9f) {
					aboxscale[i]=0.9f;
					aboxstate[i]=5;
				}
			}

			if (aboxstate[i]==5) {

				float fadeamount = 1.0f;
				fadeamount*=Time.deltaTime;
				aboxfade[i]-=fadeamount;
				if (aboxfade[i]<=0.0f) {
					aboxfade[i]=0.0f;
					aboxstate[i]=0;
				}
			}
		}
	}

	/// <summary>
	/// Picks random points in the middle 80% of the player doll texture until one lands on a pixel
	/// with alpha above zero. The region must contain such a pixel, or the loop does not end. For a
	/// width of 200, x falls in 20 to 180. The result is left in marksxloc and marksyloc.
	/// </summary>
	void getyoupinloc()
	{
		float a;
		float b;
		int ix;
		int iy;
		int ixa;
		int iya;

		while (true) {

			a=(int)Random.Range(0,texturedolls[0].width*(0.8f));
			b=(int)Random.Range(0,texturedolls[0].height*(0.8f));

			a+=(int)(texturedolls[0].width*(0.1f));
			b+=(int)(texturedolls[0].height*(0.1f));

			ix=(int)a;
			iy=(int)b;

			ixa=ix;
			iya=iy;
			// GetPixel counts rows from the bottom, so y is flipped to test the same spot that
			// marksyloc records from the top.
			iya=texturedolls[0].height-iya;

			if (texturedolls[0].GetPixel(ixa,iya).a!=0.0f) {
				marksxloc=ix;
				marksyloc=iy;
				break;
			}

		}
	}

	/// <summary>
	/// Works the same way as getyoupinloc, but uses the opponent doll texture at index 1.
	/// </summary>
	void getopppinloc()
	{
		float a;
		float b;
		int ix;
		int iy;
		int ixa;
		int iya;

		while (true) {

			a=(int)Random.Range(0,texturedolls[1].width*(0.8f));
			b=(int)Random.Range(0,texturedolls[1].height*(0.8f));

			a+=(int)(texturedolls[1].width*(0.1f));
			b+=(int)(texturedolls[1].height*(0.1f));

			ix=(int)a;
			iy=(int)b;

			ixa=ix;
			iya=iy;
			iya=texturedolls[1].height-iya;

			if (texturedolls[1].GetPixel(ixa,iya).a!=0.0f) {
				marksxloc=ix;
				marksyloc=iy;
				break;
			}

		}
	}

	/// <summary>
	/// Claims the first free slot among the five pin heads (status 0) and returns without recording
	/// anything if none is free. wplr 0 picks a random spot on the player doll, and 1 picks one on
	/// the opponent doll. Any other value uses x and y as opponent doll coordinates. The spot is
	/// stored at the current pin count, and then the count goes up.
	/// </summary>
	void initpinhead(int wplr,float x,float y)
	{
		int i;
		int j;
		int k;

		for (i=0;i<5;i++) {
			if (pinheadstatus[i]==0) {
				break;
			}
		}

		if (i==5) {
			return;
		}

		pinheadflip[i]=0;

		if (wplr==0) {
			getyoupinloc();
			pinheadwhogetspin[i]=0;
			youlocsvals[youpins,0]=(int)marksxloc;
			youlocsvals[youpins,1]=(int)marksyloc;

			k=getpinid((int)marksxloc,(int)marksyloc);
			youidvals[youpins]=k;
			pinheadflip[i]=k;
		} else if (wplr==1) {
			getopppinloc();
			pinheadwhogetspin[i]=1;
			opplocsvals[opppins,0]=(int)marksxloc;
			opplocsvals[opppins,1]=(int)marksyloc;

			k=getpinid((int)marksxloc,(int)marksyloc);
			oppidvals[opppins]=k;
			pinheadflip[i]=k;
		} else {
			// From here on, any value other than 0 or 1 is handled as the opponent.
			wplr=1;
			pinheadwhogetspin[i]=1;
			opplocsvals[opppins,0]=(int)x;
			opplocsvals[opppins,1]=(int)y;
			k=getpinid((int)x,(int)y);
			oppidvals[opppins]=k;
			pinheadflip[i]=k;
		}

		pinheadstatus[i]=2;

		playsound(soundidpin);

		if (wplr==0) {
			// The player doll mirrors x and the opponent doll does not. With dollsxloc 300, width
			// 200 and a mark x of 50, the player pin lands at 350 and the opponent pin at 250.
			pinheadxloc[i]=dollsxloc[wplr]+texturedolls[wplr].width/2-youlocsvals[youpins,0];
			pinheadyloc[i]=dollsyloc[wplr]-texturedolls[wplr].height/2+youlocsvals[youpins,1];
			pinheadxlocfinal[i]=dollsxloc[wplr]+texturedolls[wplr].width/2-youlocsvals[youpins,0];
			pinheadylocfinal[i]=dollsyloc[wplr]-texturedolls[wplr].height/2+youlocsvals[youpins,1];
		} else {
			pinheadxloc[i]=dollsxloc[wplr]-texturedolls[wplr].width/2+opplocsvals[opppins,0];
			pinheadyloc[i]=dollsyloc[wplr]-texturedolls[wplr].height/2+opplocsvals[opppins,1];
			pinheadxlocfinal[i]=dollsxloc[wplr]-texturedolls[wplr].width/2+opplocsvals[opppins,0];
			pinheadylocfinal[i]=dollsyloc[wplr]-texturedolls[wplr].height/2+opplocsvals[opppins,1];
		}

		// The start and final positions are computed the same way above, so both distances are
		// zero.
		pinheadxdist[i]=pinheadxlocfinal[i]-pinheadxloc[i];
		pinheadydist[i]=pinheadylocfinal[i]-pinheadyloc[i];

		pinheadscale[i]=1.0f;

		if (wplr==0) {

			// The count stops at 9, so indexes into the location arrays stay within 0 to 9. j
			// stops at 8 to index the nine pin-life markers, so 9 pins use marker 8.
			if (youpins<10-1) {
				youpins++;
			}

			j=youpins;
			if (j>9-1) {
				j=9-1;
			}


			//effect

			createeffect(-1,"magic_puff_red",pinlifexloc[j,wplr],pinlifeyloc[j,wplr],touchlayer);
			createeffect(-1,"magic_puff_red",pinheadxlocfinal[i],pinheadylocfinal[i],touchlayer);

		} else {

			if (opppins<10-1) {
				opppins++;
			}

			j=opppins;
			if (j>9-1) {
				j=9-1;
			}

			//effect

			createeffect(-1,"magic_puff_red",pinlifexloc[j,wplr],pinlifeyloc[j,wplr],touchlayer);
			createeffect(-1,"magic_puff_red",pinheadxlocfinal[i],pinheadylocfinal[i],touchlayer);
		}
	}

	/// <summary>
	/// After the shelf puff, the question, cards and icon are cleared for every result. A correct
	/// answer reports and returns early, so only the other results turn off the opponent name. On a
	/// mistake, the ad is prepared only when lostgame() is false.
	/// </summary>
	void handleresultaction()
	{
		//stamp
		playsound(soundidpoof);
		createeffect(-1,"magic_puff_blue",shelfxloc+textureshelves.width/2,shelfyloc+textureshelves.height/2,210.0f);

		//manage and cleanup

		clearquestionobjects();
		removetarotcards();
		clearicon();

		if (resultaction==resultactionloseturn) {
			prepareshowinterstitialAD();
			reportloseturn();
		}

		if (resultaction==resultactioncorrect) {
			reportcorrect();
			return;
		}

		if (resultaction==resultactionmistake) {

			if (!lostgame()) {
				prepareshowinterstitialAD();
			}

			reportmistake();
		}

		if (resultaction==resultactiontimeout) {
			prepareshowinterstitialAD();
			reportmistake();
		}

		turnoffopponentname();
	}

	/// <summary>
	/// Hides all 16 pin objects on both dolls (slots may be null), both dolls, and the nine
	/// pin-life markers per side.
	/// </summary>
	void cleardolls()
	{
		int i;

		for (i=0;i<16;i++) {

			if (gobjPins[0,i]!=null) {
				gobjPins[0,i].SetActive(false);
			}

			if (gobjPins[1,i]!=null) {
				gobjPins[1,i].SetActive(false);
			}

			youpinimage[i]=99;
			opppinimage[i]=99;

		}

		gobjDolls[0].SetActive(false);
		gobjDolls[1].SetActive(false);

		for (i=0;i<9;i++) {
			gobjPinLife[i,0].SetActive(false);
			gobjPinLife[i,1].SetActive(false);
		}
	}

	void initpassedquestion()
	{
		// PassQuestion holds the spot index plus one, with 0 meaning nothing was passed. The -1 in
		// initpassedquestionquestion relies on this.
		if (PassQuestion>0) {

			gamestate=gamestatepassedquestion;
			inittransitionpass();

		}
	}

	void initpassedquestionquestion()
	{
		inittransitionquestion(PassQuestion-1);
	}

	// Counts the spots already taken on this board (status 0, no potion left).
	int countboardspots()
	{
		int count=0;
		for (int i=0;i<25;i++) {
			if (SpotStatus[i]==0) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The spot type is changed to none on the first board, when one more player pin would bring
	/// youpins to currentgamewinpins, or when more spots are taken than the target (20, or 8 when
	/// five pins win). The change is written back into SpotType, so it lasts for that spot. The
	/// potion is hidden before the hint check, so it is gone in either branch.
	/// </summary>
	void inittransitionquestion(int ind)
	{
		removesavegame();

		initremoveframes();

		gamestate=gamestatetransitionquestion;
		questionindex=ind;

		int boardspots = countboardspots();

		int boardspottarget = 20;

		if (currentgamewinpins==5) {
			boardspottarget=8;
		}

		if (SpotType[questionindex]==questiontypecursedpin && NewBoard==1) {
			//no cursed pins on the first board
			SpotType[questionindex]=questiontypenone;
		}

		if (SpotType[questionindex]==questiontypecursedpin && youpins==currentgamewinpins-1) {
			SpotType[questionindex]=questiontypenone;
		}

		if (SpotType[questionindex]==questiontypecursedpin && boardspots>boardspottarget) {
			SpotType[questionindex]=questiontypenone;
		}

		iconindex=SpotType[questionindex];
		iconstatus=1;
		gobjPotion[ind].SetActive(false);

		// A zero bit means this icon's hint has not been seen yet, so the icon hint transition
		// runs first and the setup below is skipped.
		if ((gamedata.Hints1&powertable[iconindex])==0) {
			inittransitioniconhint(ind);
			return;
		}

		// The icon starts at the centre of the potion's current image, which is chosen by
		// SpotStatus.
		iconxloc=potionxloc[ind]+texturepotion[SpotStatus[ind]].width/2;
		iconyloc=potionyloc[ind]+texturepotion[SpotStatus[ind]].height/2;

		iconxlocfinal=shelfxloc+1031;

		iconylocfinal=shelfyloc+40;

		// These distances drive the slide in handleicon status 3.
		iconxdist=iconxlocfinal-iconxloc;
		iconydist=iconylocfinal-iconyloc;

		iconscale=0.0f;

		convertscreentodisplayxy(iconxloc,iconyloc,1);
		gobjIcon[iconindex].transform.position=new Vector3(convx,convy,iconlayer);
		gobjIcon[iconindex].transform.localScale=new Vector3(iconscale,iconscale,0);
		gobjIcon[iconindex].SetActive(true);

		createeffect(-1,"magic_puff_red",iconxloc,iconyloc,touchlayer);
	}

	/// <summary>
	/// Continues after the icon hint: the grow and settle stages are skipped by setting scale 1 and
	/// status 3, and the question and cards are built here, as handleicon does at the end of status
	/// 2. The slide starts from wherever iconxloc and iconyloc stand.
	/// </summary>
	void inittransitionquestionfromhint()
	{
		gamestate=gamestatetransitionquestion;

		iconscale=1.0f;
		iconstatus=3;
		icontimer=icontimerset;
		initquestion(questionindex);
		createtarotcards();
		hintstatus=4;
		hinttimer=hinttimerscrolltime;

		iconxlocfinal=shelfxloc+1031;
		iconylocfinal=shelfyloc+40;
		iconxdist=iconxlocfinal-iconxloc;
		iconydist=iconylocfinal-iconyloc;

		convertscreentodisplayxy(iconxloc,iconyloc,1);

		gobjIcon[iconindex].transform.position=new Vector3(convx,convy,iconlayer);
		gobjIcon[iconindex].transform.localScale=new Vector3(iconscale,iconscale,0);
		gobjIcon[iconindex].SetActive(true);
	}

	void checktransitioniconhintlinks(int mx,int my)
	{
		// The release is consumed even when it misses the button. The hit test is strict, so a
		// point on the edge of the button does not count.
		if (mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
			mouseeventtype=0;

			if (mx>hintbuttonxloc[0]-texturehintpopupbutton[0].width/2 && mx<hintbuttonxloc[0]+texturehintpopupbutton[0].width/2 && my>hintbuttonyloc[0]-texturehintpopupbutton[0].height/2 && my<hintbuttonyloc[0]+texturehintpopupbutton[0].height/2) {
				// Status 4 means handleicon has finished the slide.
				if (iconstatus==4) {
					inittransitionquestionfromhint();
				}
			}
		}
	}

	/// <summary>
	/// Checks every active button among the twelve; acting requires hintstatus 3. Done and Share
	/// both leave the hint first, and then either check for a reveal or start sharing.
	/// </summary>
	void checktransitionhintlinks(int mx,int my)
	{
		if (mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
			mouseeventtype=0;

			int i;

			for(i=0;i<12;i++) {

				if (hintbuttonactive[i]==1) {

					if (mx>hintbuttonxloc[i]-texturehintpopupbutton[i].width/2 && mx<hintbuttonxloc[i]+texturehintpopupbutton[i].width/2 && my>hintbuttonyloc[i]-texturehintpopupbutton[i].height/2 && my<hintbuttonyloc[i]+texturehintpopupbutton[i].height/2) {

						if (hintstatus==3) {
							if (hintbuttonaction[i]==hintbuttonactiondone) {
								inittransitionfromhint();
								checkinitreveal();
							} else if (hintbuttonaction[i]==hintbuttonactionshare) {
								inittransitionfromhint();
								inithintshare();
							}
						}
					}

				}
			}
		}
	}

	/// <summary>
	/// Stage 1 plays smoke, stage 2 waits 3 seconds and then adds a glow, stage 3 waits 1 second,
	/// and stage 4 fades the logo in at 0.5 per second, which takes about 2 seconds. Each stage
	/// returns, so only one runs per frame. Stage 5 does nothing.
	/// </summary>
	void handlelogo()
	{
		if (logostatus==0) {
			return;
		}

		if (logostatus==1) {
			createeffect(1,"Smoke",487,610,smokelayer);
			logostatus++;
			logotimer=3;
			return;
		}

		if (logostatus==2) {

			float fadeamount = 1.0f;
			fadeamount*=Time.deltaTime;
			logotimer-=fadeamount;

			if (logotimer<0) {

				logotimer=1;
				logostatus++;

				createeffect(2,"Glow",975,wysize/3,smokelayer);
			}

			return;
		}

		if (logostatus==3) {

			float fadeamount = 1.0f;
			fadeamount*=Time.deltaTime;
			logotimer-=fadeamount;

			if (logotimer<0) {
				logostatus++;

				logoalpha=0.0f;
			}

			return;
		}

		if (logostatus==4) {

			float fadeamount = 0.5f;
			fadeamount*=Time.deltaTime;
			logoalpha+=fadeamount;

			if (logoalpha>1.0f) {

				logoalpha=1.0f;
				logostatus++;

			}

			gobjLogo.SetActive(true);
			// Renderer.material gives this renderer its own material instance, so the alpha change
			// affects only the logo.
			gobjLogo.GetComponent<Renderer>().material.color=new Color(1,1,1,logoalpha);

			return;
		}
	}

	void handleresult()
	{
		if (resultstatus==0) {
			return;
		}

		//wait slightly

		if (resultstatus==1) {
			// This rate is always 1, so resulttimer counts down in seconds.
			float timeramount = resulttimerset/resulttimerset;
			timeramount*=Time.deltaTime;
			resulttimer-=timeramount;

			if (resulttimer<0) {
				resulttimer=0;
				resultstatus++;
			}

		}

		if (resultstatus==2) {

			// Waits, frame after frame, until the pin heads have finished.
			if (!arepinheadscomplete()) {
				return;
			}

			// The status is cleared before dispatch so that the result action runs only once.
			resultstatus=0;

			if (gamestate==gamestateresult) {
				handleresultaction();
			}
			if (gamestate==gamestateresultSP) {
				handleresultactionSP();
			}

		}
	}

	/// <summary>
	/// Button 1 closes the card hint and button 2 uses it. Either one acts only while the card is
	/// in status 2, which is paused during the card hint.
	/// </summary>
	void checktransitioncardhintlinks(int mx,int my)
	{
		if (mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
			mouseeventtype=0;

			if (mx>hintbuttonxloc[1]-texturehintpopupbutton[1].width/2 && mx<hintbuttonxloc[1]+texturehintpopupbutton[1].width/2 && my>hintbuttonyloc[1]-texturehintpopupbutton[1].height/2 && my<hintbuttonyloc[1]+texturehintpopupbutton[1].height/2) {
				if (cardstatus==2) {
					inittransitionfromcardhint();
				}
			}


			if (mx>hintbuttonxloc[2]-texturehintpopupbutton[2].width/2 && mx<hintbuttonxloc[2]+texturehintpopupbutton[2].width/2 && my>hintbuttonyloc[2]-texturehintpopupbutton[2].height/2 && my<hintbuttonyloc[2]+texturehintpopupbutton[2].height/2) {
				if (cardstatus==2) {
					inittransitionusecardhint();
				}
			}
		}
	}

	void inittransitionfromcardhint()
	{
		cardhintstatus=4;
		// Leaving the card hint state lets the status 2 timer in handletarotcard run again.
		gamestate=gamestatequestion;
	}

	/// <summary>
	/// Shows a hint popup at most once, guarded by hintstatus and hintshown. The hint is recorded
	/// in gamedata.Hints3 and saved right away. returnfromtransitionstate keeps the state to resume
	/// afterwards. Only button 0 is set up, as Done.
	/// </summary>
	void inittransitionhint(int ind,int state)
	{
		//conditions already tested in tarotboard
		if (hintstatus!=0) {
			return;
		}

		if (hintshown==1) {
			return;
		}

		hinttype=ind;
		hintshown=1;
		returnfromtransitionstate=state;

		gamedata.Hints3|=powertable[ind];
		savedata();

		gamestate=gamestatetransitionhint;
		hintstatus=1;
		hintscale=0;
		hinttimer=hinttimerscrolltime;
		scrollindex=0;

		float dx=hintxloc;
		// The title sits half a popup height above the centre, and the description sits at the
		// centre, both moved by 40.
		float dy=hintyloc-texturehintpopup.height/2;
		dy+=40;

		convertscreentodisplayxy(dx,dy,1);

		gobjHintText[0].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
		gobjHintText[0].transform.localScale=new Vector3(1,1,0);
		gobjHintText[0].GetComponent<TextMesh>().color=hintpopupcolor;

		dx=hintxloc;
		dy=hintyloc;

		dy+=40;

		convertscreentodisplayxy(dx,dy,1);

		gobjHintText[1].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
		gobjHintText[1].transform.localScale=new Vector3(1,1,0);
		gobjHintText[1].GetComponent<TextMesh>().color=hintpopupcolor;		

		TextMesh smlptr=gobjHintText[0].GetComponent<TextMesh>();
		smlptr.fontSize=(int)OBJfont1questionsize;
		smlptr.characterSize=(int)OBJfont1basesize;
		smlptr.alignment=TextAlignment.Center;

		string tstring;
		tstring=hintstrings[ind];

		smlptr.text=tstring;

		smlptr=gobjHintText[1].GetComponent<TextMesh>();
		smlptr.fontSize=(int)OBJfont1questionsize;
		smlptr.characterSize=(int)OBJfont1basesize;
		smlptr.alignment=TextAlignment.Center;

		// Integer division truncates first: a width of 810 gives 50 × 10, so the wrap width is
		// 500.
		tstring=getformatstring(smlptr,hintstringsdesc[ind],texturehintpopup2.width/16*10);
		smlptr.text=tstring;

		int i;

		// All twelve buttons are turned off so that checktransitionhintlinks sees only Done.
		for(i=0;i<12;i++) {
			hintbuttonactive[i]=0;
		}

		hintbuttonactive[0]=1;
		hintbuttonaction[0]=hintbuttonactiondone;
		hintbuttonxloc[0]=wxsize/2;
		hintbuttonyloc[0]=hintyloc+texturehintpopup2.height/2-70;

		convertscreentodisplayxy(hintbuttonxloc[0],hintbuttonyloc[0],1);
		gobjHintPopupButton[0].transform.position=new Vector3(convx,convy,hintlayer-0.2f);

		smlptr=gobjHintButtonText[0].GetComponent<TextMesh>();
		smlptr.fontSize=(int)OBJfont1alertsize;
		smlptr.characterSize=(int)OBJfont1basesize;
		smlptr.alignment=TextAlignment.Center;

		smlptr.text="Done";

		gobjHintButtonText[0].transform.position=new Vector3(convx,convy,hintlayer-0.4f);
		gobjHintButtonText[0].transform.localScale=new Vector3(1,1,0);
		gobjHintButtonText[0].GetComponent<TextMesh>().color=hintpopupcolor;	
	}
}
