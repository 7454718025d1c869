/*
 * Runs several screens of the game through one shared gamestate field: Facebook feed shares and
 * Canvas payments, tarot power-ups bought with coins during a question, the pass-hint popup, the
 * intro and splash login screens, and the single-player potion board with its question, timer and
 * result flow. Click handlers act only on a fire1-up or release event and set mouseeventtype to 0
 * so later checks ignore that tap. Background panels move in two steps: an initbg* method sets
 * targets, distances and one-second timers, then handlebg moves the panels each frame. When a
 * panel's timer runs out, handlebg opens the screen named by the current transition gamestate.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using Facebook.Unity;

public partial class maingame : MonoBehaviour, IStoreListener

{


	/// <summary>
	/// Opens the Facebook feed-share dialog with msg as its caption and locks game input until
	/// FBFeedCallback runs.
	/// </summary>
	void addFBFeed(string msg)
	{
		FB.FeedShare(
			FBID,
			new Uri("http://www.gamesite.example/index.html"),
			"Trivia Voodoo",msg,
			string.Empty,
			new Uri("http://www.gamesite.example/facebook/feed.png"),
			string.Empty,
			FBFeedCallback
		);
		// Input stays locked for the whole dialog; FBFeedCallback clears the lock whether the
		// share succeeded, was cancelled or failed.
		FBinputlock = true;
	}

	void FBFeedCallback(IResult result)
	{
		FBinputlock = false;
		// A cancel or any non-empty error counts as no share, so reportFBshare runs only after a
		// completed share.
		if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
		{
		}
		else
		{

			reportFBshare();
		}
	}


	/// <summary>
	/// Starts a Canvas payment for a quantity of 1 of item and keeps the item id in lastResponse
	/// while the dialog is open.
	/// </summary>
	void purchaseFBitem(string item)
	{
		FBinputlock = true;
		lastResponse = item;
		FB.Canvas.Pay(item, "purchaseitem", 1, null, null, null, null, null, FBpurchaseCallback);
	}

	void FBpurchaseCallback(IResult result)
	{
		FBinputlock = false;
		
		// Success is judged only from the raw text: any response containing "error" returns here,
		// and lastResponse still holds the item id.
		if(result.RawResult.Contains("error"))
		{	
			return;
		}
		else
		{	
			// On success lastResponse is replaced by the raw payment response before checkFBfeed3
			// is called.
			lastResponse = result.RawResult;
			checkFBfeed3();
		}
	}












////////////////////////// TAROTS



	void inittransitionusecardhint()
	{
		// Closes the card hint and puts the game back in the question state, then applies the
		// selected card again with click false, so no card animation or sound plays.
		cardhintstatus = 4;
		
		gamestate = gamestatequestion;
		
		
		processtarotcard(tarotselected,false);
	}

	/// <summary>
	/// tem1 picks the card: 0 spirit, 1 fifty-fifty, 2 time, 3 skip, 4 swap. Each branch checks
	/// eligibility and coins first. If this card's bit in gamedata.Hints2 is clear, it only shows
	/// the card hint and charges nothing. Otherwise it charges cardcost and applies the effect.
	/// Example: coins 100 and a cost of 30 leave coins at 70 and raise coinsused by 30.
	/// </summary>
	void processtarotcard(int tem1, bool click)
	{
		if(tem1 == 0)
		{
			if(YouSpiritTarot == 0)
			{if(coins >= cardcost[tarotspirit])
				{
					resetpromotimerlong();
					// A clear Hints2 bit means the hint for this card has not been seen yet, so
					// inittransitioncardhint opens it and the card is not used.
					if( (gamedata.Hints2 & powertable[tem1]) == 0)
					{
						inittransitioncardhint(tem1);
						
					}
					else
				{
					coinsused += cardcost[tarotspirit];coins -= cardcost[tarotspirit];updateplayerstats();
						if(click) 
						{
							createtarotcard(tem1);
							playsound(soundidspirits);
							
					}
					YouSpiritTarot = 1;
					removeanswersspirit();
				}}}
		}
		
		
		
		else if(tem1 == 1)
		{	if(answercount < 3) {return;}
			if(coins < cardcost[tarot5050]) 
			{
				
				
				
				return;
			}
			resetpromotimerlong();
			if( (gamedata.Hints2 & powertable[tem1]) == 0)
				{
					inittransitioncardhint(tem1);
					
				}
				else
				{
				if(click) 
				{
					createtarotcard(tem1);
					playsound(soundidusetarot);
				}
				
				coinsused += cardcost[tarot5050];coins -= cardcost[tarot5050];updateplayerstats();
				removeanswers();
				playsound(12);}
		}
		
		else if(tem1 == 2)
		{	
			
			// The time card can't be used while bonustime is nonzero, which means only one time
			// bonus can be active.
			if(bonustime != 0) {return;}
			if(coins < cardcost[tarottime]) 
			{
				
				
				
				return;
			}
			resetpromotimerlong();
			if( (gamedata.Hints2 & powertable[tem1]) == 0)
				{
					inittransitioncardhint(tem1);
					
				}
				else
				{
				coinsused += cardcost[tarottime];coins -= cardcost[tarottime];updateplayerstats();
				if(click) 
				{
					createtarotcard(tem1);
					playsound(soundidusetarot);
				}
				
				
				handletimequestion();
				playsound(12);}
		}
		else if(tem1 == 3)
		{
			
			
			
			// Skip is refused while PassQuestion is set or when no skips remain (skips of 0 or
			// less).
			if(PassQuestion != 0) {return;}
			if(coins < cardcost[tarotskip] || skips <= 0) 
			{
				
				
				
				return;
			}
			resetpromotimerlong();
			if( (gamedata.Hints2 & powertable[tem1]) == 0)
				{
					inittransitioncardhint(tem1);
					
				}
				else
				{
				
				
				coinsused += cardcost[tarotskip];coins -= cardcost[tarotskip];updateplayerstats();
				
				if(click) 
				{
					createtarotcard(tem1);
					playsound(soundidusetarot);
				}
				// The card visuals, icon and timer are cleared before handleskipquestion runs, and
				// the question objects are cleared after it.
				removetarotcards();
				clearicon();
				removetimer();
				handleskipquestion();
				clearquestionobjects();
				playsound(12);}
		
		}
		
		
		
		else if(tem1 == 4)
		{
			
			
			// Swap has the same PassQuestion guard as skip but checks the swaps count instead.
			if(PassQuestion != 0) {return;}
			if(coins < cardcost[tarotswap] || swaps <= 0) 
			{
				
				
				
				return;
			}
			resetpromotimerlong();
			if( (gamedata.Hints2 & powertable[tem1]) == 0)
				{
					inittransitioncardhint(tem1);
					
				}
				else
				{
				coinsused += cardcost[tarotswap];coins -= cardcost[tarotswap];updateplayerstats();
				if(click) 
				{
					createtarotcard(tem1);
					playsound(soundidusetarot);
				}
				
				
				
				handleswapquestion();
				clearquestionobjects();
				removetimer();
				playsound(12);}
		}
	}



//////////////////////////PASS







	void inittransitionpass()
	{
		// Opens the popup only when no hint is showing; setting hintstatus to 1 stops a second
		// call from rebuilding it.
		if(hintstatus != 0) {return;}
		
		
		
		hintstatus = 1;
		hinttimer = hinttimerscrolltime;
		TextMesh tm = gobjHintText[0].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJfont1questionsize;
		tm.characterSize = OBJfont1basesize;
		tm.alignment = TextAlignment.Center;
		int hind = hintindexquestionpassed;
		// Both the title and the description come from the same index, hintindexquestionpassed.
		string t = hintstrings[hind];
		
		
		tm.text = t;
		tm = gobjHintText[1].GetComponent<TextMesh>();


		
		
		tm.fontSize = (int)OBJfont1questionsize;
		tm.characterSize = OBJfont1basesize;
		tm.alignment = TextAlignment.Center;
		// Wrap width is the hint texture width less 32, 96 and 95.
		t = getformatstring(tm,hintstringsdesc[hind],texturehint[0,0].width - 32 - 96 - 95);
		
		tm.text = t;
		float ttx = hintxloc;
		// The title is placed 40 units in from the texture edge at hintyloc minus half the hint
		// height, then offset by its own rendered height. Example: hintyloc 540 and height 400
		// give 380 plus the title height.
		float tty = hintyloc - texturehint[0,0].height/2 + 40f;
		tty += gobjHintText[0].GetComponent<Renderer>().bounds.size.y;
		convertscreentodisplayxy(ttx,tty,1.0f);
		
		gobjHintText[0].transform.position = new Vector3(convx,convy,hintlayer - 0.1f);
		gobjHintText[0].transform.localScale = new Vector3(1,1,0);
		gobjHintText[0].GetComponent<Renderer>().material.color = hintpopupcolor;
		
		
		
		ttx = hintxloc;
		tty = hintyloc;
		// The description is centred on hintyloc, shifted by the title height less 40, so it
		// follows the title's size.
		tty += gobjHintText[0].GetComponent<Renderer>().bounds.size.y - 40f;
		convertscreentodisplayxy(ttx,tty,1.0f);
		
		gobjHintText[1].transform.position = new Vector3(convx,convy,hintlayer - 0.1f);
		gobjHintText[1].transform.localScale = new Vector3(1,1,0);
		gobjHintText[1].GetComponent<Renderer>().material.color = hintpopupcolor;
		
		// All 12 hint buttons are turned off first, so the popup ends up with Done as its only
		// button.
		for(int i = 0; i < 12 ; i++ )
		{
			hintbuttonactive[i] = 0;
		}
		hintbuttonactive[0] = 1;
		hintbuttonaction[0] = hintbuttonactiondone;
		hintbuttonxloc[0] = wxsize/2f;
		// The Done button sits 40 units in from the edge of the hint texture opposite the title.
		hintbuttonyloc[0] = hintyloc + texturehint[0,0].height/2 - 40f;
		convertscreentodisplayxy(hintbuttonxloc[0],hintbuttonyloc[0],1.0f);
		gobjHintButton[0].transform.position = new Vector3(convx,convy,hintlayer - 0.2f);
		tm = gobjHintButtonText[0].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJfont1alertsize;
		tm.characterSize = OBJfont1basesize;
		tm.alignment = TextAlignment.Center;
		tm.text = "Done";
		gobjHintButtonText[0].transform.position = new Vector3(convx,convy,hintlayer - 0.4f);
		gobjHintButtonText[0].transform.localScale = new Vector3(1,1,0);
		gobjHintButtonText[0].GetComponent<Renderer>().material.color = hinttextcolor; 
		
		
	}	



void inittransitionfromhint()
{	
	
	// Returns to the state stored in returnfromtransitionstate; hintstatus 4 marks the popup as
	// closing.
	gamestate = returnfromtransitionstate;
	hintstatus = 4;
}

void inittransitionfrompasshint()
{
	// Unlike inittransitionfromhint, this leaves gamestate unchanged.
	hintstatus = 4;
}














	/// <summary>
	/// Switches to the intro state and places the "Touch Screen To Start" text with the version,
	/// centred horizontally.
	/// </summary>
	public void resetgame()
	{
		gamestate = gamestateintroscreen;

		TextMesh tm = gobjSplashText.GetComponent<TextMesh>();
		
		tm.fontSize = (int)OBJfont1questionsize;
		tm.characterSize = OBJfont1basesize;
		tm.alignment = TextAlignment.Center;
		
		string t = "Touch Screen To Start\n" + version;
		
		tm.text = t;
		
		float ttx = wxsize/2;
		float tty = wysize - gobjSplashText.GetComponent<Renderer>().bounds.size.y * 1.0f;

		convertscreentodisplayxy(ttx,tty,1.0f);
		gobjSplashText.transform.position = new Vector3(convx,convy,infolayer - 0.1f);
		gobjSplashText.transform.localScale = new Vector3(1,1,0);
		gobjSplashText.GetComponent<Renderer>().material.color = new Color(1,1,1,1);

	}




	void drawintroscreenUI()
	{gobjIntroSplash.SetActive(true); gobjSplashText.SetActive(true); }


	/// <summary>
	/// A release anywhere counts as the tap, because mx and my are never tested.
	/// </summary>
	void checkintroscreenlinks(int mx, int my)
	{
		
		
		
		if(mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease)
		{
			mouseeventtype = 0;
			
			
			
			
			
			
			
			// With a saved login the splash is skipped. Facebook login is used when UnitySource is
			// "FB" or the saved type is Facebook; any other saved type uses handleautologin.
			if(gamedata.LoginType != LoginTypeNone)
			{
				clearframes();
				clearsplash();
				initbgsplash();
				gamestate = gamestateautologin; gobjIntroSplash.SetActive(false);  gobjSplashText.SetActive(false); 
				
				
				if(UnitySource.Equals("FB") || gamedata.LoginType == LoginTypeFB)	
				{
					startfacebooklogin();
				}
				else
				{
                    handleautologin();
				}
				
				
				return;
			}
			
			// With no saved login, the splash opens with its login choices.
			initsplash(false);
		}
		
	}








	void checkoptionslinks(int mx, int my)
	{
		if(mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease)
		{
			mouseeventtype = 0;
		}
	}

	void checkstatslinks(int mx, int my)
	{
		if(mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease)
		{
			mouseeventtype = 0;
		}
	}



	void cleanmainmenuobjects()
	{
		turnoffplayername();
	}



	/// <summary>
	/// A LoginTypeFBadd login is converted to LoginTypeRM and goes straight to the main menu.
	/// Otherwise the splash opens and FBLoggedIn false is saved.
	/// </summary>
	void initsplashFB()
	{
		if(gamedata.LoginType == LoginTypeFBadd)
		{
			gamedata.LoginType = LoginTypeRM;
			gamestate = gamestatemainmenu;
			initmainmenuplaques();
			return;
		}
		initsplashplaques();
		turnoffplayerstats();
		gobjIntroSplash.SetActive(false);  gobjSplashText.SetActive(false);
		
		
		
		gamestate = gamestatesplashscreen;
		initbgsplash();
		gamedata.FBLoggedIn = false;
		savedata();
	}

	void initsplash(bool forcenew)
	{	
		// forcenew clears the saved login and saves it, so drawsplashscreenUI shows the new-login
		// buttons.
		if(forcenew)
		{
			gamedata.LoginType = LoginTypeNone;
			gamedata.FBLoggedIn = false;
			savedata();
		}
		turnoffplayerstats();
		gobjIntroSplash.SetActive(false);  gobjSplashText.SetActive(false);
		
		
		
		gamestate = gamestatesplashscreen;
		initbgsplash();
		initsplashplaques();
	}




	void drawsplashscreenUI()
	{
		gobjBG.SetActive(true);
		gobjBGLeft.SetActive(true);
		gobjBGRight.SetActive(true);
		gobjBGMenu.SetActive(true);
		gobjBGWebs.SetActive(true);
		gobjBGDollTxt.SetActive(true);
		gobjMyPictureDoll.SetActive(true);
		if(SALEactive == 1) {gobjSale.SetActive(true);}
	
	
		
		// With no login, buttons 0 to 2 are shown and 4 is hidden. With FB or RM, only 0 and the
		// continue button 4 are shown. Other login types leave the intro objects as they were.
		if(gamedata.LoginType == LoginTypeNone)
		{
		
			gobjIntro[0].SetActive(true);
			gobjIntro[1].SetActive(true);
			gobjIntro[2].SetActive(true);
			gobjIntro[4].SetActive(false);
		}
		else if(gamedata.LoginType == LoginTypeFB)
		{
			gobjIntro[0].SetActive(true);
			gobjIntro[1].SetActive(false);
			gobjIntro[2].SetActive(false);
			gobjIntro[4].SetActive(true);
		
		}
		else if(gamedata.LoginType == LoginTypeRM)
		{
			gobjIntro[0].SetActive(true);
			gobjIntro[1].SetActive(false);
			gobjIntro[2].SetActive(false);
			gobjIntro[4].SetActive(true);
		}
			
			
	}




	/// <summary>
	/// Each button's hit box is centred on introxloc and introyloc with the texture's size, and the
	/// bounds are strict. Example: x 500 and width 200 accept 400 &lt; mx &lt; 600; width/2 is
	/// integer division. Each hit returns, so one tap triggers one action.
	/// </summary>
	void checksplashscreenlinks(int mx, int my)
	{
		
		
		int i;
		float leftx,lefty,rightx,righty;
		
		
		if(mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease)
		{
			mouseeventtype = 0;
			
			
			
			   
			// Button 1 starts a Facebook login and button 2 starts a new RM login; both are live
			// only when no login is saved.
			if(gamedata.LoginType == LoginTypeNone)
			{
				leftx = introxloc[1] - textureintro[1].width/2;
				lefty = introyloc[1] - textureintro[1].height/2;
				rightx = introxloc[1] + textureintro[1].width/2;
				righty = introyloc[1] + textureintro[1].height/2;
				if(mx > leftx && mx < rightx && my > lefty && my < righty)
				{
					for(i = 0 ; i < 5 ; i++) {gobjIntro[i].SetActive(false);}
					startfacebooklogin();
					clearframes();
					return;
				}
				
				leftx = introxloc[2] - textureintro[2].width/2;
				lefty = introyloc[2] - textureintro[2].height/2;
				rightx = introxloc[2] + textureintro[2].width/2;
				righty = introyloc[2] + textureintro[2].height/2;
				if(mx > leftx && mx < rightx && my > lefty && my < righty)
				{
					clearsplash();
					handlenewloginRM();
					clearframes();
					return;
				}
			
			}
			
			
			
			// Button 4 continues the saved login the same way as the intro screen does.
			if(gamedata.LoginType != LoginTypeNone)
			{
				leftx = introxloc[4] - textureintro[4].width/2;
				lefty = introyloc[4] - textureintro[4].height/2;
				rightx = introxloc[4] + textureintro[4].width/2;
				righty = introyloc[4] + textureintro[4].height/2;
				if(mx > leftx && mx < rightx && my > lefty && my < righty)
				{
					
					clearframes();
					clearsplash();
					if(UnitySource.Equals("FB") || gamedata.LoginType == LoginTypeFB)	
					{
						startfacebooklogin();
					}
					else
					{
                        handleautologin();
                    }
                    return;
				}
			}
			
			
			// Button 3, which logs out, is tested on any platform source other than WEB, FB or
			// KONG, after the other buttons have missed.
			if(!UnitySource.Equals("WEB") && !UnitySource.Equals("FB") && !UnitySource.Equals("KONG"))
			{
				leftx = introxloc[3] - textureintro[3].width/2;
				lefty = introyloc[3] - textureintro[3].height/2;
				rightx = introxloc[3] + textureintro[3].width/2;
				righty = introyloc[3] + textureintro[3].height/2;
				if(mx > leftx && mx < rightx && my > lefty && my < righty)
				{
					for(i = 0 ; i < 5 ; i++) {gobjIntro[i].SetActive(false);}
					processlogout();
					return;
				}
				
				
				
				
				
			}
			
			
			
			
		}
	}





	void startfacebooklogin()
	{
		// The state is set before CallFBInit, so the game is already in the Facebook login state
		// when initialisation starts.
		gamestate = gamestatefacebooklogin;
		CallFBInit();
	}




	 public void reportpass()
	{
		
			
	}
	
	
	void clearlogo()
	{
		destroyeffect(1);
		destroyeffect(2);
		gobjLogo.SetActive(false);
		// Resetting logostatus to 0 lets initbgmainmenu run again, because it returns while
		// logostatus is nonzero.
		logostatus = 0;
	}
	
	
	
	
	
	void loadsingleplayer()
	{
			
	}
	
	
	
	void initsingleplayer()
	{
		// Both report*SP methods call this to go back to the board after a result.
		gamestate = gamestateboardSP;
	}
	
	
	void drawboardSPUI()
	{
		gobjBG.SetActive(true);
		gobjBGLeft.SetActive(true);
		gobjBGRight.SetActive(true);
		gobjBGMenu.SetActive(true);
		gobjBGWebs.SetActive(true);
		gobjBGDollTxt.SetActive(true);
		gobjMyPictureDoll.SetActive(true);
		if(SALEactive == 1) {gobjSale.SetActive(true);}
		gobjShelves.SetActive(true);
		gobjWebs.SetActive(true);
		gobjTop.SetActive(true);
		gobjBottom.SetActive(true);
		gobjCabinet.SetActive(true);
		gobjHeadPiece.SetActive(true);
		// There are 25 spots; a potion is shown only while its SpotStatus is nonzero.
		for(int i = 0 ; i < 25 ; i ++)
		{
			if(SPdata.SpotStatus[i] == 0)
			{
				gobjPotion[i].SetActive(false);
			}
			else 
			{
				gobjPotion[i].SetActive(true);
			}
		}
	}
	
	
	
	void checkboardSPlinks(float mx, float my)
	{
		if(mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease)
		{
			mouseeventtype = 0;
			
			
			
			// potionxsize and potionysize are compared directly with the tap, so they act as right
			// and bottom edges, not sizes. Empty spots are skipped and the first hit wins.
			for(int i = 0 ; i < 25 ; i++)
			{
				if(SPdata.SpotStatus[i] == 0) {continue;}
				
				if( mx > potionxloc[i] && mx < potionxsize[i] && my > potionyloc[i] && my < potionysize[i])
				{
					inittransitionquestionSP(i);
					break;	
				}
			}
			
			
		}
	}
	
	
	
	
	
	/// <summary>
	/// Starts the flight of the chosen potion's icon toward the shelf and marks that spot empty.
	/// </summary>
	void inittransitionquestionSP(int ind)
	{
		
		
		gamestate = gamestatetransitionquestionSP;
		questionindex = ind;
		
		
		iconindex = SPdata.SpotType[questionindex];
		iconstatus = 1;
		
		
		gobjPotion[ind].SetActive(false);
		
		
		
		
		
		
		
		
		// The start is the potion's corner plus half the texture chosen by its status. Example: x
		// 300 with width 100 gives 350; with shelfxloc 200 the target is 1231 and iconxdist is
		// 881.
		iconxloc = potionxloc[ind] + texturepotion[SPdata.SpotStatus[ind]].width/2;
		iconyloc = potionyloc[ind] + texturepotion[SPdata.SpotStatus[ind]].height/2;
	
		iconxlocfinal = shelfxloc + 1031 ;
		iconylocfinal = shelfyloc + 40f;
		
		iconxdist = iconxlocfinal - iconxloc;
		iconydist = iconylocfinal - iconyloc;
		
		
		// The icon starts at scale 0.
		iconscale = 0;
		
		convertscreentodisplayxy(iconxloc,iconyloc,1.0f);
		gobjIcon[iconindex].transform.position = new Vector3(convx,convy,iconlayer);
		gobjIcon[iconindex].transform.localScale = new Vector3(iconscale,iconscale,0);
		gobjIcon[iconindex].SetActive(true);
		createeffect(-1,"magic_puff_red",iconxloc,iconyloc,touchlayer);
		
		SPdata.SpotStatus[questionindex] = 0;
	
	
	
		
		
	}

	
	
	void initquestionSP(int qnum)
	{
	
	}
	
	
	void drawquestionSPUI()
	{
	
	}
	
	
	
	
	
	
	void checktimeexpiredSP()
	{
		// timer counts one-second ticks. It is reset to 1.0 rather than topped up, so any
		// overshoot past 0 is dropped. Example: timeleft 3 reaches 0 after about three seconds,
		// then a timeout result starts.
		timer -= Time.deltaTime;
		if(timer < 0) 
			
		{
			timer = 1.0f;
			timeleft--;
			
			
			
		}
		if(timeleft > 0) {return;}
		initresultSP(resultactiontimeoutSP);
		
		playsound(soundidwrong);
		createeffect(-1,"Timer_anim",wxsize/2f,wysize - textureshelves.height/2,resultlayer);
		
	}

	
	
	
	void initresultSP(int action)
	{
		resultaction = action;
		gamestate = gamestateresultSP;
		resultstatus = 1;
		resulttimer = resulttimerset;
		// qboxstate becomes 4, and answer boxes in state 3 move to 4; boxes in any other state
		// keep their state.
		qboxstate = 4;
		for(int i = 0 ; i < 5 ; i ++)
		{
		
			if(aboxstate[i] == 3)
			{
				aboxstate[i] = 4;
			}
		}
		
		
	}
	
	
	void checkquestionSPlinks(int mx, int my ,int mx2, int my2)
	{
		
		
		
		if(mouseeventtype == mouseeventtypefire1up || mouseeventtype == mouseeventtyperelease)
		{
			mouseeventtype = 0;
			
			
			
			
			
			
			for(int i = 0 ; i < 4 ; i++)
			{
				// An answer's hit box is inset from its rectangle by 99 on the left, 87 on the
				// right, 43 on the low y side and 79 on the high y side, and only active answers
				// count.
				if(mx > answerxloc[i] + 99f && 
				   mx < answerxsize[i] - 87f &&
				   my > answeryloc[i] + 43f && 
				   my < answerysize[i] - 79f
				   && answeractive[i] == 1)
				{
					playsound(12);
					handleanswerquestionSP(i);
					clearquestionobjects();
					removetarotcards();
					clearicon();
					break;	
				}
				
				
			}
			
			for(int i = 0 ; i < 5 ; i++)
			{
				// A tarot hit uses the card's full width but only two thirds of its height (plus
				// or minus a third around the centre).
				if(mx > tarotxloc[i] - texturetarot[i].width/2 && 
				   mx < tarotxloc[i] + texturetarot[i].width/2 && 
				   my > tarotyloc[i] - texturetarot[i].height/3 && 
				   my < tarotyloc[i] + texturetarot[i].height/3)
				{
					tarotselected = i;
					processtarotcardSP(i,true);
					break;	
					
				}
			}
			
			
			
			
		}
	}
	
	
	void handleanswerquestionSP(int aind)
	{
		
		
		// A correct answer is found by comparing the index with correctanswerind; a wrong answer
		// skips checkremovepinheadSP and passes false.
		if(aind == correctanswerind)
		{
			
			checkremovepinheadSP();
			checkinitpinheadSP(true);
			initresultSP(resultactioncorrectSP);
			playsound(soundidcorrect);
			createeffect(-1,"Correct_anim",wxsize/2f,wysize - textureshelves.height/2,resultlayer);
		}
		else
		{
			
			playsound(soundidwrong);
			checkinitpinheadSP(false);
			initresultSP(resultactionmistakeSP);
			createeffect(-1,"Wrong_anim",wxsize/2f,wysize - textureshelves.height/2,resultlayer);
			
			
		}
		
	}
	
	
	
	
	void handleresultactionSP()
	{
		createeffect(-1,"magic_puff_blue",shelfxloc + textureshelves.width/2,shelfyloc + textureshelves.height/2,210);
		
		clearquestionobjects();
		removetarotcards();
		clearicon();
		
		// A timeout is handled the same as a mistake; each report sends the game back to the
		// board.
		if(resultaction  == resultactioncorrectSP)
		{
			reportcorrectSP();
		}
		
		
		if(resultaction  == resultactionmistakeSP)
		{	
			reportmistakeSP();
		}
		if(resultaction  == resultactiontimeoutSP)
		{	
			reportmistakeSP();
		}
	}	
	
	
	
	
	
	void processtarotcardSP(int i , bool b)
	{
	
	}
	
	
	
	
	
	
	void checkinitpinheadSP(bool b)
	{
		
	}
	
	void checkremovepinheadSP()
	{
		
	}
	
	void reportcorrectSP()
	{
		
		initsingleplayer();
	}



	void reportmistakeSP()
	{
		initsingleplayer();
	}
	




	void handlebg()
	{
		for(int i = 0 ; i < 3 ; i++)
		{
			if(bgstatus[i] == 1)
			{
				// The panel moves bgydist divided by bgtimeset per second, so it covers the whole
				// distance in bgtimeset seconds. Example: -200 over 1 s at deltaTime 0.0167 gives
				// about -3.3 per frame.
				float t = bgydist[i]/bgtimeset[i];
				t = t * Time.deltaTime;
				bgyloc[i] += t ;
				if(i == 2)
				{
					// The menu panel can't move below wysize minus its height, which is the target
					// set by initbgmainmenu.
					if(bgyloc[i] < wysize - texturebgmenu.height) {bgyloc[i] = wysize - texturebgmenu.height;}
				}
				// With bgtimeset nonzero, this ratio is 1, so the timer loses exactly deltaTime
				// per frame.
				t = bgtimeset[i]/bgtimeset[i];
				t = t * Time.deltaTime;
				
				bgtimer[i] -= t ;
				// A panel stops when its timer ends, and the screen that the transition gamestate
				// asks for is opened at that point.
				if(bgtimer[i] <= 0)
				{
					bgstatus[i] = 0;
					if(gamestate == gamestatetransitionoptions) {initoptions();}
					if(gamestate == gamestatetransitionplaymenu) {initplaymenu();}
					if(gamestate == gamestatetransitionstore) {initstoremenu();}
					
				}
			}
		}
		
		
		// Positions are written on every call, even for panels that have stopped, so they stay in
		// place.
		convertscreentodisplayxy(bgxloc[0],bgyloc[0],1.0f);
		gobjBGLeft.transform.position = new Vector3(convx,convy,bglayer-1);
		
		
		convertscreentodisplayxy(bgxloc[1],bgyloc[1],1.0f);
		gobjBGRight.transform.position = new Vector3(convx,convy,bglayer-1);
		
		
		convertscreentodisplayxy(bgxloc[2],bgyloc[2],1.0f);
		gobjBGMenu.transform.position = new Vector3(convx,convy,bglayer-2);
		
		
		// Child offsets are x values minus 960, relative to the menu panel. Example: 1258 - 960
		// puts the doll text 298 to the right of bgxloc[2].
		float ttx = bgxloc[2] + (1258 - 960);
		float tty = bgyloc[2] + 247;
		convertscreentodisplayxy(ttx,tty,1.0f);
		gobjBGDollTxt.transform.position = new Vector3(convx,convy,picturedolllayer-3);
		ttx = bgxloc[2] + (1379 - 960);
		tty = bgyloc[2] + 296;
		convertscreentodisplayxy(ttx,tty,1.0f);
		gobjBGWebs.transform.position = new Vector3(convx,convy,picturedolllayer-4);
		ttx = bgxloc[2] + (1331 - 960);
		tty = bgyloc[2] + 249;
		convertscreentodisplayxy(ttx,tty,1.0f);
		gobjMyPictureDoll.transform.position = new Vector3(convx,convy,picturedolllayer-2);
		
		
		ttx = bgxloc[2] + (playernamexloc - 960);
		tty = bgyloc[2] + playernameyloc;
		convertscreentodisplayxy(ttx,tty,1.0f);
		gobjPlayerNameText.transform.position = new Vector3(convx,convy,bglayer-10);

		ttx = bgxloc[2] + (500 - 960);
		tty = bgyloc[2] + 396;
		convertscreentodisplayxy(ttx,tty,1.0f);
		gobjSale.transform.position = new Vector3(convx,convy,picturedolllayer-4);
	}
	
	void initbginit()
	{
		// Sets the starting positions: the left panel sits one width left of the screen, the right
		// panel one width past wxsize, and the menu one height past wysize.
		bgxloc[0] = 0-texturebgleft.width;
		bgyloc[0] = 0f;
		bgxloc[1] = wxsize + texturebgright.width;
		bgyloc[1] = 0f;
		bgxloc[2] = wxsize/2;
		bgyloc[2] = wysize + texturebgmenu.height;
	}



	void initbgsplash()
	{
		bgxlocfinal[0] = 0f;
		bgylocfinal[0] = 0f;
		bgxlocfinal[1] = wxsize - texturebgright.width;
		bgylocfinal[1] = 0f;
		bgxlocfinal[2] = 0f;
		bgylocfinal[2] = wysize;
		
		
		
		
		
		for(int i = 0 ; i < 3 ; i++)
		{
			// Distances are measured from where the panels are now, so a new transition starts
			// smoothly even if one was still running.
			bgxdist[i] = bgxlocfinal[i] - bgxloc[i];
			bgydist[i] = bgylocfinal[i] - bgyloc[i];
			bgtimer[i] = 1;	
			bgtimeset[i] = 1;
			bgstatus[i] = 1;
		}
	}


	void initbgmainmenu()
	{	
		// Runs once until clearlogo resets logostatus.
		if(logostatus !=0) {return;}	
		logostatus = 1;
		
		bgxlocfinal[0] = 0f;
		bgylocfinal[0] = -200f;
		bgxlocfinal[1] = wxsize - texturebgright.width;
		bgylocfinal[1] = -200f;
		bgxlocfinal[2] = 0f;
		// Brings the menu panel fully into view, matching the clamp in handlebg.
		bgylocfinal[2] = wysize - texturebgmenu.height;
		for(int i = 0 ; i < 3 ; i++)
		{
			bgxdist[i] = bgxlocfinal[i] - bgxloc[i];
			bgydist[i] = bgylocfinal[i] - bgyloc[i];
			bgtimer[i] = 1;	
			bgtimeset[i] = 1;
			bgstatus[i] = 1;
		}
		turnonplayername();
	}
	
		
	void initbggame()
	{
		bgxlocfinal[0] = 0f;
		bgylocfinal[0] = 0f;
		bgxlocfinal[1] = wxsize - texturebgright.width;
		bgylocfinal[1] = 0f;
		bgxlocfinal[2] = 0f;
		bgylocfinal[2] = wysize;
		for(int i = 0 ; i < 3 ; i++)
		{
			bgxdist[i] = bgxlocfinal[i] - bgxloc[i];
			bgydist[i] = bgylocfinal[i] - bgyloc[i];
			bgtimer[i] = 1;	
			bgtimeset[i] = 1;
			bgstatus[i] = 1;
		}
	}
	void initbgoptions()
	{
		// A third of the left panel moves off screen. The right panel's x is wxsize minus two
		// thirds of its width: a width of 300 gives 300/3*2 = 200 in integer math.
		bgxlocfinal[0] = 0-texturebgleft.width/3;
		bgylocfinal[0] = -200f;
		bgxlocfinal[1] = wxsize - texturebgright.width/3*2;
		bgylocfinal[1] = -200f;
		bgxlocfinal[2] = 0f;
		bgylocfinal[2] = wysize;
		for(int i = 0 ; i < 3 ; i++)
		{
			bgxdist[i] = bgxlocfinal[i] - bgxloc[i];
			bgydist[i] = bgylocfinal[i] - bgyloc[i];
			bgtimer[i] = 1;	
			bgtimeset[i] = 1;
			bgstatus[i] = 1;
		}
	}
	
	
	void initbgplaymenu()
	{
		bgxlocfinal[0] = 0-texturebgleft.width/3;
		bgylocfinal[0] = -200f;
		bgxlocfinal[1] = wxsize - texturebgright.width/3*2;
		bgylocfinal[1] = -200f;
		bgxlocfinal[2] = 0f;
		bgylocfinal[2] = wysize;
		for(int i = 0 ; i < 3 ; i++)
		{
			bgxdist[i] = bgxlocfinal[i] - bgxloc[i];
			bgydist[i] = bgylocfinal[i] - bgyloc[i];
			bgtimer[i] = 1;	
			bgtimeset[i] = 1;
			bgstatus[i] = 1;
		}
	}






void inittransitionoptions()
{
	// Clears the menu objects, logo and plaques before the gamestate changes. handlebg then calls
	// initoptions when the panels finish moving.
	initremoveframes();
	cleanmainmenuobjects();
	clearlogo();
	removeplaques();
	gamestate = gamestatetransitionoptions;
	initbgoptions();
}




}
