/*
 * Runs the frame-by-frame animation and tap handling for the game's overlays. These are hanging
 * frames (including random clutter), a network-error alert, an info dialog, a simple alert and a
 * promo panel. Each element keeps a status code in shared fields: 0 is idle; 1 is entering; for
 * frames, the network alert and the info dialog, 2 is resting and 3 is leaving. The promo uses 1
 * and 2 for its bounce-in, 3 for open and 4 for closing. The handle* methods advance positions by
 * Time.deltaTime and redraw; the check*click methods accept a tap only in the resting state and
 * then set the leaving state. Positions are kept in screen units, and every
 * convertscreentodisplayxy call must be followed by reading the convx and convy fields it sets.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour,IStoreListener
{
    // Process frame dropping.
    private void handleframes()
    {
	    // Only status 1 (dropping in) and status 3 (pulling out) move a frame here; status 2 keeps
	    // its anchor still and is left to the swing code.
	    float dist;
	    for(int index=0; index<maxframes; ++index) {
		    if(framestatus[index]==1) {
		        // The anchor covers framexdist and frameydist in framedroptime seconds: each frame
		        // adds distance/droptime*deltaTime. For example, a distance of 400 over 2 seconds
		        // at 60 fps gives 400/2/60 ≈ 3.33 per frame.
		        dist=framexdist[index]/framedroptime[index];
		        dist*=Time.deltaTime;
			    frameanchorxloc[index]+=dist;
			    dist=frameydist[index]/framedroptime[index];
		        dist*=Time.deltaTime;
			    frameanchoryloc[index]+=dist;
			    // The anchor y value is kept at or below both 0 and frameylocfinal, so an
			    // oversized step near the end of the drop cannot carry it past those limits.
			    if(frameanchoryloc[index]>0.0f) {frameanchoryloc[index]=0.0f;}
			    if(frameanchoryloc[index]>frameylocfinal[index]) {frameanchoryloc[index]=frameylocfinal[index];}
			    // droptime/droptime is 1, so the timer simply counts down in real seconds and runs
			    // out after framedroptime seconds, matching the length of the move.
			    dist=framedroptime[index]/framedroptime[index];
		        dist*=Time.deltaTime;
			    frametimer[index]-=dist;
			    // When the drop time is used up the frame advances to status 2, resting. The
			    // status-3 test below then does not fire in the same call.
			    if(frametimer[index]<0.0f) {
				    frametimer[index]=0.0f;
				    framestatus[index]++;
			    }
		    }
		    // Status 3 runs the same per-second steps in reverse, taking the anchor back by the
		    // full x and y distances over framedroptime seconds.
		    if(framestatus[index]==3) {
		        dist=framexdist[index]/framedroptime[index];
		        dist*=Time.deltaTime;
			    frameanchorxloc[index]-=dist;
			    dist=frameydist[index]/framedroptime[index];
		        dist*=Time.deltaTime;
			    frameanchoryloc[index]-=dist;
			    dist=framedroptime[index]/framedroptime[index];
		        dist*=Time.deltaTime;
			    frametimer[index]-=dist;
			    // When the retract timer runs out the slot is freed (status 0) and all five
			    // objects tied to it are hidden, so getframeindex can hand the slot out again.
			    if(frametimer[index]<0.0f) {
				    frametimer[index]=0.0f;
				    framestatus[index]=0;
				    gobjFrames[index].SetActive(false);
				    gobjFramesExtra[index].SetActive(false);
				    gobjFramesText[index].SetActive(false);
					gobjFramesText2[index].SetActive(false);
					gobjRope[index].SetActive(false);
			    }
		    }
	    }
    }

    // Process and draw frames with active swings.
    private void handleframeswing()
    {
	    // Every slot that is not idle, including frames still dropping or retracting, gets its
	    // swing animated and then drawn, in that order.
	    for(int index=0; index<maxframes; ++index) {
		    if(framestatus[index]!=0) {
			    animframeswing(index);
			    drawframeswing(index);
		    }
	    }
    }

    // Remove all active frames.
    private void initremoveframes()
    {
	    // Existing frames are not hidden at once: each non-idle slot is put into status 3 with a
	    // full timer, and handleframes then pulls it out over framedroptime seconds.
	    for(int index=0; index<maxframes; ++index) {
		    if(framestatus[index]!=0) {
			    framestatus[index]=3;
			    frametimer[index]=framedroptime[index];
		    }
	    }
    }

    // Obtain an open frame index.
    private int getframeindex()
    {
	    int index;
	    // Linear search for the first idle slot (status 0).
	    for(index = 0; index<maxframes; ++index) {
		    if(framestatus[index]==0) {break;}
	    }
	    // If no slot is free, the last slot (maxframes-1) is returned and reused even though it is
	    // in use. With maxframes 10 and all busy, index 9 is overwritten.
	    if(index==maxframes) {index--;}
	    // Rotation is reset because the swing code may have left the frame and its text tilted
	    // from the slot's previous use.
	    gobjFrames[index].transform.localRotation=Quaternion.identity;
	    gobjFramesText[index].transform.localRotation=Quaternion.identity;
	    return(index);
    }

    // Obtain an open frame index for the current gameready frame.
    private int getframeindexgameready()
    {
	    int index;
	    // Returns -1 when any active frame already carries the gameready action, so only one such
	    // frame exists at a time.
	    for(index=0; index<maxframes; ++index) {
		    if(framestatus[index]!=0) {
			    if(frameaction[index]==frameactiongameready) {
				    return(-1);
			    }
		    }
	    }
	    // Otherwise this is the first idle slot. If every slot is busy, the loop ends with index
	    // equal to maxframes and that value is returned as is, without the rotation reset done in
	    // getframeindex.
	    for(index = 0; index<maxframes; ++index) {
		    if(framestatus[index]==0) {break;}
	    }
	    return(index);
    }

    // Initialize clutter animation.
    private void addclutter()
    {
   			TextMesh textmsg;
   			int index,i,cnt,sel;

   			// The shadow overlay is shown at 15% opacity behind the clutter frames.
   			gobjShadow.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,0.15f);
   			gobjShadow.SetActive(true);

		    // Random.Range with int arguments excludes the upper bound, so cnt is 2 plus 0 to 4,
		    // giving 2 to 6 clutter frames.
		    cnt=2+Random.Range(0,5);
		    for(i=0;i<cnt;++i) {
			    index=getframeindex();
				framestatus[index]=1;
				framedroptime[index]=framedroptimeset;
				frametimer[index]=framedroptimeset;

				// Screen positions: x is 200 to 1399, y is 250 to 749.
				framexloc[index]=200+Random.Range(0,1200);
				// Each frame gets its own depth, clutterlayer plus its loop position, so
				// overlapping clutter stacks in creation order.
				frameyloc[index]=250+Random.Range(0,500);
				framezloc[index]=clutterlayer+i;

				// The frame hangs frameswinglength above its spot. The anchor starts at
				// finalY−yloc, which equals −frameswinglength, so the x distance is 0 and the y
				// distance works out to yloc. For example, yloc 400 with a swing length of 100
				// gives an anchor start of −100, a final y of 300 and a ydist of 400.
				framexlocfinal[index]=framexloc[index];
				frameylocfinal[index]=frameyloc[index]-frameswinglength;
				frameanchorxloc[index]=framexlocfinal[index];
				frameanchoryloc[index]=frameylocfinal[index]-frameyloc[index];
				framexdist[index]=framexlocfinal[index]-frameanchorxloc[index];
				frameydist[index]=frameylocfinal[index]-frameanchoryloc[index];
				framexscale[index]=1.0f;
				frameyscale[index]=1.0f;
				framealpha[index]=1.0f;
				frameaction[index]=frameactionclutter;
				// convertscreentodisplayxy writes convx and convy, which are read on the next two
				// lines. Both frame and text use framelayer, with the text 0.1 in front.
				convertscreentodisplayxy(framexloc[index],frameyloc[index],1.0f);
				gobjFrames[index].transform.position=new Vector3(convx,convy,framelayer);
				gobjFramesText[index].transform.position=new Vector3(convx,convy,framelayer-0.1f);
				// One of 8 clutter images is picked. Its row in clutteroffsets supplies the sprite
				// pivot, and the sprite is built at 1 pixel per unit from the whole texture.
				sel=Random.Range(0,8);
   			 	pv=new Vector2(clutteroffsets[sel,0],clutteroffsets[sel,1]);
   			 	loc=new Rect(0,0,textureclutter[sel].width,textureclutter[sel].height);
   			 	gobjFrames[index].GetComponent<SpriteRenderer>().sprite=Sprite.Create(textureclutter[sel],loc,pv,1.0f);
				gobjFrames[index].transform.localScale=new Vector3(1.0f,1.0f,0.0f);
				textmsg=gobjFramesText[index].GetComponent<TextMesh>();
				textmsg.fontSize=(int)OBJbasefontsize;
				textmsg.characterSize=(int)OBJfontsize;
				textmsg.alignment=TextAlignment.Center;
				// Clutter frames carry no text, but the text object is still set up and activated
				// with an empty string.
				textmsg.text=string.Empty;
				gobjFrames[index].SetActive(true);
				gobjFramesText[index].SetActive(true);
		    }
   			 
    }

    // Check for alert-related mouse events.
    private void checknetalertlinks(int mx,int my)
    {
	    // A button-release or release event is consumed by zeroing mouseeventtype, so no later
	    // handler acts on the same tap.
	    if(mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
		    mouseeventtype=0;
	    }
    }

    // Intialize network error alert.
    private void initnetworkerror(string msg)
    {
	    TextMesh txtmsg;
	    string str;

	    // Other dialogs are closed first so the network alert is the only one taking taps.
	    killotheralerts();
		// The current critical and last URL are saved to persistent data. checkcriticalurlpending
		// can then reload them through loadURL after the alert, as long as criticalurl is nonzero.
		gamedata.criticalurl=currentcritical;
		gamedata.lasturl=currenturl;
    	savedata();

		// Status 1 starts the slide-in, which takes netalerttimerset seconds in
		// handlenetworkalert.
		netalertstatus=1;
		netalerttimer=netalerttimerset;

		txtmsg=gobjNetAlertTitleText.GetComponent<TextMesh>();
		txtmsg.fontSize=(int)OBJfont1alertsize;
		txtmsg.characterSize=(int)OBJfont1basesize;
		txtmsg.alignment=TextAlignment.Center;
		txtmsg.text="Network Error";

		txtmsg=gobjNetAlertMessageText.GetComponent<TextMesh>();
		txtmsg.fontSize=(int)OBJfont1questionsize;
		txtmsg.characterSize=(int)OBJfont1basesize;
		txtmsg.alignment=TextAlignment.Center;
		// Message text is wrapped to the alert frame width less an 80-pixel margin.
		str=getformatstring(txtmsg,msg,textureframes[frametypenetalert].width-80);
		txtmsg.text=str;

		// The alert starts two frame-heights above y=0 and slides straight to the screen centre. x
		// does not change, so netalertxdist is 0.
		netalertxloc=wxsize/2.0f;
		netalertyloc=0-textureframes[frametypenetalert].height*2;
		netalertxlocfinal=wxsize/2.0f;
		netalertylocfinal=wysize/2.0f;
		netalertxdist=netalertxlocfinal-netalertxloc;
		netalertydist=netalertylocfinal-netalertyloc;

		// Title text sits half a frame-height above the alert centre plus one title-text height.
		// This is the same formula handlenetworkalert reapplies every frame.
		float tx=netalertxloc;
		float ty=netalertyloc-textureframes[frametypenetalert].height/2;
		ty+=gobjNetAlertTitleText.GetComponent<Renderer>().bounds.size.y*1.0f;
		convertscreentodisplayxy(tx,ty,1.0f);
		gobjNetAlertTitleText.transform.position=new Vector3(convx,convy,netalertlayer-0.2f);
		gobjNetAlertTitleText.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
		gobjNetAlertTitleText.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,1.0f);									// Put this on top of text renderer.

		// The message sits half a title-text height below the alert centre.
		tx=netalertxloc;
		ty=netalertyloc;
		ty+=gobjNetAlertTitleText.GetComponent<Renderer>().bounds.size.y*0.5f;
		convertscreentodisplayxy(tx,ty,1.0f);
		gobjNetAlertMessageText.transform.position=new Vector3(convx,convy,netalertlayer-0.2f);
		gobjNetAlertMessageText.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
		gobjNetAlertMessageText.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,1.0f);								// Put this on top of text renderer.

		// Slot 0 is always the Done button. Button positions are stored relative to the alert
		// centre, so they move with it.
		netalertbuttonactive[0]=1;
		netalertbuttonaction[0]=netalertactiondone;
		// With a websocket queue present, Done moves to a quarter-width left of centre to make
		// room for Retry. With a frame width of 800 this is −400+200 = −200. Without the queue,
		// Done is centred. Both sit on the frame's bottom edge at +height/2.
		if(websocketmsgqueue!=null) {
			netalertbuttonxloc[0]=0-textureframes[frametypenetalert].width/2+textureframes[frametypenetalert].width/4;
		    netalertbuttonyloc[0]=textureframes[frametypenetalert].height/2;
		} else {
			netalertbuttonxloc[0]=0.0f;
		    netalertbuttonyloc[0]=textureframes[frametypenetalert].height/2;
		}
		// Sizes are half the button texture, used as half-extents around the centre in
		// checknetworkalertclick.
		netalertbuttonxsize[0]=texturealertbutton.width/2;
		netalertbuttonysize[0]=texturealertbutton.height/2;
		convertscreentodisplayxy(netalertbuttonxloc[0]+netalertxloc,netalertbuttonyloc[0]+netalertyloc,1.0f);
		gobjNetAlertButton[0].transform.position=new Vector3(convx,convy,netalertlayer-1.0f);
		txtmsg=gobjNetAlertButtonText[0].GetComponent<TextMesh>();
		txtmsg.fontSize=(int)OBJfont1alertsize;
		txtmsg.characterSize=(int)OBJfont1basesize;
		txtmsg.alignment=TextAlignment.Center;
		txtmsg.text="Done";
		convertscreentodisplayxy(netalertbuttonxloc[0]+netalertxloc,netalertbuttonyloc[0]+netalertyloc,1.0f);
		gobjNetAlertButtonText[0].transform.position=new Vector3(convx,convy,netalertlayer-1.1f);
		gobjNetAlertButtonText[0].transform.localScale=new Vector3(1.0f,1.0f,0.0f);
		gobjNetAlertButtonText[0].GetComponent<Renderer>().material.color=netbuttontextcolor;

		// Retry is added only when a websocket queue exists. It sits a quarter-width right of
		// centre: with a width of 800, −400+600 = 200.
		if(websocketmsgqueue!=null) {
			netalertbuttonactive[1]=1;
			netalertbuttonaction[1]=netalertactionretry;
			netalertbuttonxloc[1]=0-textureframes[frametypenetalert].width/2+textureframes[frametypenetalert].width/4*3;
		    netalertbuttonyloc[1]=textureframes[frametypenetalert].height/2;
		    netalertbuttonxsize[1]=texturealertbutton.width/2;
		    netalertbuttonysize[1]=texturealertbutton.height/2;
		    convertscreentodisplayxy(netalertbuttonxloc[1]+netalertxloc,netalertbuttonyloc[1]+netalertyloc,1.0f);
		    gobjNetAlertButton[1].transform.position=new Vector3(convx,convy,netalertlayer-1.0f);
		    txtmsg=gobjNetAlertButtonText[1].GetComponent<TextMesh>();
		    txtmsg.fontSize=(int)OBJfont1alertsize;
		    txtmsg.characterSize=(int)OBJfont1basesize;
		    txtmsg.alignment=TextAlignment.Center;
		    txtmsg.text="Retry";
		    convertscreentodisplayxy(netalertbuttonxloc[1]+netalertxloc,netalertbuttonyloc[1]+netalertyloc,1.0f);
		    gobjNetAlertButtonText[1].transform.position=new Vector3(convx,convy,netalertlayer-1.1f);
		    gobjNetAlertButtonText[1].transform.localScale=new Vector3(1.0f,1.0f,0.0f);
		    gobjNetAlertButtonText[1].GetComponent<Renderer>().material.color=netbuttontextcolor;
		}
    }

    // Handle network alert display/remove actions.
    private void handlenetworkalert()
    {
	    // Status 1 slides in, status 2 only redraws in place, status 3 slides out and status 0
	    // hides everything.
	    if(netalertstatus==0) {return;}
	    float amt;
	    if(netalertstatus==1) {
			// Same per-second step as the frames: the distance divided by netalerttimerset, times
			// deltaTime. The timer expiring moves the alert to status 2, where taps are accepted.
			amt=netalertxdist/netalerttimerset;
			amt*=Time.deltaTime;
			netalertxloc+=amt;
			amt=netalertydist/netalerttimerset;
			amt*=Time.deltaTime;
			netalertyloc+=amt;
		    amt=netalerttimerset/netalerttimerset;
		    amt*=Time.deltaTime;
		    netalerttimer-=amt;
		    if(netalerttimer<0) {
			    netalerttimer=0;
			    netalertstatus++;
		    }
	    }
	    if(netalertstatus==3) {
			// Leaving reverses the y movement, carrying the alert back up by netalertydist over
			// netalerttimerset seconds. x adds netalertxdist, which initnetworkerror leaves at 0.
			amt=netalertxdist/netalerttimerset;
			amt*=Time.deltaTime;
			netalertxloc+=amt;
			amt=netalertydist/netalerttimerset;
			amt*=Time.deltaTime;
			netalertyloc-=amt;
		    amt=netalerttimerset/netalerttimerset;
		    amt*=Time.deltaTime;
		    netalerttimer-=amt;
		    if(netalerttimer<0) {
			    netalerttimer=0;
			    netalertstatus=0;
		    }
	    }
	    // Position and text are reapplied on every call while the alert is visible, including
	    // during the slide, so all parts move together.
	    if(netalertstatus!=0) {
			convertscreentodisplayxy(netalertxloc,netalertyloc,1.0f);
			gobjNetAlert.transform.position=new Vector3(convx,convy,netalertlayer);
			gobjNetAlert.transform.localScale=new Vector3(1.0f,1.0f,0.0f);													// Ensure we are at scale of 1.0.

			float tx=netalertxloc;                                                                                            // Set position of text.
			float ty=netalertyloc-textureframes[frametypenetalert].height/2;
			ty+=gobjNetAlertTitleText.GetComponent<Renderer>().bounds.size.y*1.0f;
			convertscreentodisplayxy(tx,ty,1.0f);
			gobjNetAlertTitleText.transform.position=new Vector3(convx,convy,netalertlayer-0.1f);
			gobjNetAlertTitleText.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			gobjNetAlertTitleText.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,1.0f);						// Put this on top of text renderer.
			tx=netalertxloc;
			ty=netalertyloc;
			ty+=gobjNetAlertTitleText.GetComponent<Renderer>().bounds.size.y*0.5f;
			convertscreentodisplayxy(tx,ty,1.0f);
			gobjNetAlertMessageText.transform.position=new Vector3(convx,convy,netalertlayer-0.1f);
			gobjNetAlertMessageText.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			gobjNetAlertMessageText.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,1.0f);						// Put this on top of text renderer.

			gobjNetAlert.SetActive(true);
			gobjNetAlertTitleText.SetActive(true);
			gobjNetAlertMessageText.SetActive(true);
		    // Up to 8 button slots are drawn, each offset from the current alert position.
		    // Inactive slots are left as they are.
		    for(int i=0;i<8;i++) {
				if(netalertbuttonactive[i]!=0) {
				    float cx=netalertbuttonxloc[i]+netalertxloc;                                                                   // Set position of button.
				    float cy=netalertbuttonyloc[i]+netalertyloc;
				    convertscreentodisplayxy(cx,cy,1.0f);
			    	gobjNetAlertButton[i].transform.position=new Vector3(convx,convy,netalertlayer-1);
				    gobjNetAlertButton[i].SetActive(true);
				    convertscreentodisplayxy(cx,cy,1.0f);                                                                           // Set position of text on button.
        			gobjNetAlertButtonText[i].transform.position=new Vector3(convx,convy,netalertlayer-1.1f);
				    gobjNetAlertButtonText[i].SetActive(true);
				}
			}
		} else {
			// Once the slide-out finishes, the alert is hidden and the active flags are cleared,
			// so the next alert starts with no stale buttons.
			gobjNetAlert.SetActive(false);
			gobjNetAlertTitleText.SetActive(false);
			gobjNetAlertMessageText.SetActive(false);
			for(int i=0;i<8;i++) {
				if(netalertbuttonactive[i]!=0) {
				    netalertbuttonactive[i]=0;
					gobjNetAlertButton[i].SetActive(false);
					gobjNetAlertButtonText[i].SetActive(false);
				}
			}
		}
    }

    // Handle info display/remove actions.
    private void handleinfo()
    {
	    // Same state machine as handlenetworkalert, driven by infotimerset and the info* fields.
	    if(infostatus==0) {return;}
	    float amt;
	    if(infostatus==1) {
			amt=infoxdist/infotimerset;
			amt*=Time.deltaTime;
			infoxloc+=amt;
			amt=infoydist/infotimerset;
			amt*=Time.deltaTime;
			infoyloc+=amt;
		    amt=infotimerset/infotimerset;
		    amt*=Time.deltaTime;
		    infotimer-=amt;
		    if(infotimer<0) {
			    infotimer=0;
			    infostatus++;
		    }
	    }
	    if(infostatus==3) {
			amt=infoxdist/infotimerset;
			amt*=Time.deltaTime;
			infoxloc+=amt;
			amt=infoydist/infotimerset;
			amt*=Time.deltaTime;
			infoyloc-=amt;
		    amt=infotimerset/infotimerset;
		    amt*=Time.deltaTime;
		    infotimer-=amt;
		    if(infotimer<0) {
			    infotimer=0;
			    infostatus=0;
		    }
	    }
	    // Unlike the network alert, the message is placed exactly at the dialog centre, and the
	    // title and message scales are not reset here.
	    if(infostatus!=0) {
			convertscreentodisplayxy(infoxloc,infoyloc,1.0f);
			gobjInfo.transform.position=new Vector3(convx,convy,infolayer);
			gobjInfo.transform.localScale=new Vector3(1.0f,1.0f,0.0f);													// Ensure we are at scale of 1.0.

			float tx=infoxloc;                                                                                            // Set position of text.
			float ty=infoyloc-textureframes[frametypeinfo].height/2;
			ty+=gobjInfoTitleText.GetComponent<Renderer>().bounds.size.y*1.0f;
			convertscreentodisplayxy(tx,ty,1.0f);
			gobjInfoTitleText.transform.position=new Vector3(convx,convy,infolayer-0.1f);
			gobjInfoTitleText.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,1.0f);						// Put this on top of text renderer.

			tx=infoxloc;
			ty=infoyloc;
			convertscreentodisplayxy(tx,ty,1.0f);
			gobjInfoMessageText.transform.position=new Vector3(convx,convy,infolayer-0.1f);
			gobjInfoMessageText.GetComponent<Renderer>().material.color=new Color(1.0f,1.0f,1.0f,1.0f);						// Put this on top of text renderer.

			// Only the doll-purchase info type shows the doll image, a quarter frame-height below
			// centre at dollstorescale.
			if(infotype==infotypepurchasedoll) {
				tx=infoxloc;
				ty=infoyloc+textureframes[frametypeinfo].height/4;
				convertscreentodisplayxy(tx,ty,1.0f);
				gobjPurchaseDoll.transform.position=new Vector3(convx,convy,infolayer-0.1f);
				gobjPurchaseDoll.transform.localScale=new Vector3(dollstorescale,dollstorescale,0.0f);						// Ensure we are at scale of dollstorescale.
				gobjPurchaseDoll.SetActive(true);
			}

			gobjInfo.SetActive(true);
			gobjInfoTitleText.SetActive(true);
			gobjInfoMessageText.SetActive(true);
			// All 12 slots are visited. Inactive ones are hidden explicitly, so buttons from an
			// earlier use of the dialog do not linger while it is open.
			for(int i=0;i<12;i++) {
				if(infobuttonactive[i]!=0) {
				    float cx=infobuttonxloc[i]+infoxloc;                                                                   // Set position of button.
				    float cy=infobuttonyloc[i]+infoyloc;
				    convertscreentodisplayxy(cx,cy,1.0f);
			    	gobjInfoButton[i].transform.position=new Vector3(convx,convy,infolayer-1);
				    gobjInfoButton[i].SetActive(true);
				    convertscreentodisplayxy(cx,cy,1.0f);                                                                           // Set position of text on button.
        			gobjInfoButtonText[i].transform.position=new Vector3(convx,convy,infolayer-1.1f);
				    gobjInfoButtonText[i].SetActive(true);
				} else {
					gobjInfoButton[i].SetActive(false);
					gobjInfoButtonText[i].SetActive(false);
				}
			}
		} else {
			// The purchase-doll image is hidden whatever the info type, and active button flags
			// are cleared for the next dialog.
			gobjInfo.SetActive(false);
			gobjInfoTitleText.SetActive(false);
			gobjInfoMessageText.SetActive(false);
			gobjPurchaseDoll.SetActive(false);
			for(int i=0;i<12;i++) {
				if(infobuttonactive[i]!=0) {
				    infobuttonactive[i]=0;
					gobjInfoButton[i].SetActive(false);
					gobjInfoButtonText[i].SetActive(false);
				}
			}
		}
    }

    // Check for networkalert button click.
    private void checknetworkalertclick(float x,float y)
    {
	    // Taps count only once the alert has fully arrived (status 2), not during the slide in or
	    // out.
	    if(netalertstatus!=2) {return;}
	    for(int i=0;i<8;++i) {
		    if(netalertbuttonactive[i]!=0) {
			    // A hit needs the tap strictly inside the button's centre ± half-size box, offset
			    // by the alert's current position. A tap exactly on an edge misses.
			    if(x>netalertbuttonxloc[i]-netalertbuttonxsize[i]+netalertxloc) {
				    if(x<netalertbuttonxloc[i]+netalertbuttonxsize[i]+netalertxloc) {
					    if(y>netalertbuttonyloc[i]-netalertbuttonysize[i]+netalertyloc) {
						    if(y<netalertbuttonyloc[i]+netalertbuttonysize[i]+netalertyloc) {
								// Both buttons start the alert's slide-out with a full timer. Done
								// then tears the game down to the splash screen and clears the
								// timeout state, while Retry calls initnetworkretry.
								if(netalertbuttonaction[i]==netalertactiondone) {
							        netalertstatus=3;
							        netalerttimer=netalerttimerset;

									inittransitionnetworkerrortosplash();
									clearnetworktimedout();
								} else if(netalertbuttonaction[i]==netalertactionretry) {
							        netalertstatus=3;
							        netalerttimer=netalerttimerset;

									initnetworkretry();
								}
						    }
					    }
				    }
			    }
		    }
	    }
    }

    // Check for info button click.
    private void checkinfoclick(float x,float y)
    {
	    // Taps count only while the dialog rests (status 2) and not while the game is in its
	    // networking state.
	    if(infostatus!=2) {return;}
	    if(gamestate==gamestatenetworking) {return;}
	    // The release event is consumed before any button is tested, so a tap on the dialog
	    // outside every button is still swallowed.
	    if(mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
	        mouseeventtype=0;
		    // Most actions set status 3 with a full timer to slide the dialog out. Help paging,
		    // add-friend and actions that fail their checks leave it open.
		    for(int i=0;i<12;++i) {
			    if(infobuttonactive[i]!=0) {
				    if(x>infobuttonxloc[i]-infobuttonxsize[i]+infoxloc) {
					    if(x<infobuttonxloc[i]+infobuttonxsize[i]+infoxloc) {
						    if(y>infobuttonyloc[i]-infobuttonysize[i]+infoyloc) {
							    if(y<infobuttonyloc[i]+infobuttonysize[i]+infoyloc) {
									if(infobuttonaction[i]==infoactiondone) {
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactionexit) {
										processlogout();
									} else if(infobuttonaction[i]==infoactiondoneCG) {
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactiondoneSC) {
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactionhelpnext) {
										// Help paging shifts infohelpscreen by one and lets
										// updateinfohelp redraw the page while the dialog stays
										// open.
										infohelpscreen++;
										updateinfohelp();
									} else if(infobuttonaction[i]==infoactionhelpprev) {
										infohelpscreen--;
										updateinfohelp();
									} else if(infobuttonaction[i]==infoactionrename) {
								        infostatus=3;
								        infotimer=infotimerset;
								        // The typed name is passed through parsestring before
								        // being stored and reported.
								        gamedata.UserName=parsestring(strinputname);
								        updateframerename();
								        reportrename();
									} else if(infobuttonaction[i]==infoactionsubmitcode) {
								        infostatus=3;
								        infotimer=infotimerset;
								        reportsubmitcode();
									} else if(infobuttonaction[i]==infoactionfindfriend) {
									    // Find-friend and feedback need at least 2 typed
									    // characters. With fewer, nothing happens and the dialog
									    // stays open.
									    if(strinputname.Length>=2) {
									        infostatus=3;
											infotimer=infotimerset;
											reportfindfriend();
									    }
									} else if(infobuttonaction[i]==infoactionfeedback) {
									    if(strinputname.Length>=2) {
									        infostatus=3;
											infotimer=infotimerset;
											reportfeedback();
									    }
									} else if(infobuttonaction[i]==infoactionstore) {
								        infostatus=3;
								        infotimer=infotimerset;
								        initstoremenu();
									} else if(infobuttonaction[i]==infoactionstorefrommainmenu) {
								        infostatus=3;
								        infotimer=infotimerset;
								        initbggame();
								        inittransitionstore();
									} else if(infobuttonaction[i]==infoactionplaygame) {
										// A failed token or challenge check breaks out of the
										// button loop, leaving the dialog open with no transition.
										if(!checktokensavailableplaygame(infoindex)) {break;}
										if(!checkacceptchallenge(infoindex)) {break;}
								        infostatus=3;
								        infotimer=infotimerset;
								        inittransitionplaygame(infoindex);
									} else if(infobuttonaction[i]==infoactionaccept) {
								        infostatus=3;
								        infotimer=infotimerset;
								        inittransitionplaygame(infoindex);
									} else if(infobuttonaction[i]==infoactionaccept2) {
								        infostatus=3;
								        infotimer=infotimerset;
								        inittransitionplaygame2();
									} else if(infobuttonaction[i]==infoactiondecline) {
								        infostatus=3;
								        infotimer=infotimerset;
								        reportdecline(infoindex);
									} else if(infobuttonaction[i]==infoactiondecline2) {
								        infostatus=3;
								        infotimer=infotimerset;
								        reportdecline2();
									} else if(infobuttonaction[i]==infoactionaddfriend) {
								        initaddfriendinfo(infoindex);
									} else if(infobuttonaction[i]==infoactionaddfriendCG) {
								        initaddfriendinfoCG(infoindex);
									} else if(infobuttonaction[i]==infoactionplayagain) {
								        // If tokens are short, the method returns at once and the
								        // dialog stays open.
								        if(!checktokensavailableplayagain()) {return;}
								        infostatus=3;
								        infotimer=infotimerset;
								        gamestarttype=gamestarttypeagain;
								        // Each row of complistID holds two player IDs. Whichever
								        // is not this player's dbID becomes the rematch opponent,
								        // and the doll choice is reset to 0.
								        if(complistID[infoindex,0]==dbID) {
											againID=complistID[infoindex,1];
									        againName=complistName[infoindex,1];
									        againDoll=0;
								        } else {
											againID=complistID[infoindex,0];
									        againName=complistName[infoindex,0];
									        againDoll=0;
								        }
								        inittransitionselectcat(infoindex);
							        } else if(infobuttonaction[i]==infoactionpurchasedoll) {
								        // The product ID for a doll comes from dollstoreids at the
								        // currently selected PurchaseDoll.
								        initpurchase(dollstoreids[PurchaseDoll]);
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactionpurchasedolltoken) {
								        reportpurchasedolltoken();
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactiongameclosed) {
										inittransitionnetworkerrortosplash();
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactionpurchasecoins) {
										// The info type picks which coin product is bought. If it
										// matches none of the listed types, no purchase starts,
										// but the dialog still closes.
										if(infotype==infotypepurchasecoins10) {
								        	initpurchase("triviavoodoo_coins_10");
										} else if(infotype==infotypepurchasecoins20) {
								        	initpurchase("triviavoodoo_coins_20");
										} else if(infotype==infotypepurchasecoins25) {
								        	initpurchase("triviavoodoo_coins_25");
										} else if(infotype==infotypepurchasecoins50) {
								        	initpurchase("triviavoodoo_coins_50");
										} else if(infotype==infotypepurchasecoins100) {
								        	initpurchase("triviavoodoo_coins_100");
										} else if(infotype==infotypepurchasecoins400) {
								        	initpurchase("triviavoodoo_coins_400");
										} else if(infotype==infotypepurchasecoins1000) {
								        	initpurchase("triviavoodoo_coins_1000");
										} else if(infotype==infotypepurchasenewcoins50) {
								        	initpurchase("triviavoodoo_newcoins_50");
										} else if(infotype==infotypepurchasenewcoins100) {
								        	initpurchase("triviavoodoo_newcoins_100");
										} else if(infotype==infotypepurchasenewcoins200) {
								        	initpurchase("triviavoodoo_newcoins_200");
										} else if(infotype==infotypepurchasenewcoins800) {
								        	initpurchase("triviavoodoo_newcoins_800");
										} else if(infotype==infotypepurchasenewcoins2000) {
								        	initpurchase("triviavoodoo_newcoins_2000");
										}
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactionpurchasetokens) {
										// The token packs are tested with separate ifs, so at most
										// one matches a given info type.
										if(infotype==infotypepurchasetokens5) {
								        	initpurchase("triviavoodoo_tokens_5");
										}
										if(infotype==infotypepurchasetokens25) {
								        	initpurchase("triviavoodoo_tokens_25");
										}
										if(infotype==infotypepurchasetokens100) {
								        	initpurchase("triviavoodoo_tokens_100");
										}
								        infostatus=3;
								        infotimer=infotimerset;
									} else if(infobuttonaction[i]==infoactionsubscribe) {
								        infostatus=3;
								        infotimer=infotimerset;
								        initpurchase("triviavoodoo_subscription");
									} else if(infobuttonaction[i]==infoactionremoveads) {
								        infostatus=3;
								        infotimer=infotimerset;
								        initpurchase("triviavoodoo_noads");
									} else if(infobuttonaction[i]==infoactionunlimitedtokens) {
								        infostatus=3;
								        infotimer=infotimerset;
								        initpurchase("triviavoodoo_tokens_unlimited");
									}
							    }
						    }
					    }
				    }
			    }
		    }
		}
    }

    // Check for alert button click.
    private void checkalertclick(float x,float y)
    {
	    // This simple alert accepts taps only at status 1, its shown state here.
	    if(alertstatus!=1) {return;}
	    // While alerttimeout is positive, every event is discarded, so an early tap cannot dismiss
	    // the alert.
	    if(alerttimeout>0.0f) {
	        mouseeventtype=0;
		    return;
	    }
	    if(mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
	        mouseeventtype=0;
	        // The hit box is fixed in pixels from the alert's left and top edges, found by halving
	        // the renderer bounds: x runs 133 to 384 (251 wide) and y 333 to 390 (57 tall). With
	        // alertxloc 800 and a bounds width of 500, the box spans x 683 to 934.
	        float a,b,c,d;
	        a=alertxloc;
	        a-=gobjAlert.GetComponent<Renderer>().bounds.size.x/2.0f;
	        b=a+384.0f;
	        a+=133.0f;
	        c=alertyloc;
	        c-=gobjAlert.GetComponent<Renderer>().bounds.size.y/2.0f;
	        d=c+390.0f;
	        c+=333.0f;
		    // Both bounds are strict, so a tap exactly on an edge misses. A hit only sets status
		    // 3; the closing itself happens elsewhere.
		    if(x>a && x<b) {
		       if(y>c && y<d) {
		       		alertstatus=3;
		       }
		    }
	    }
    }
    
    // Clears the alert, info and promo dialogs so a new dialog is the only one taking taps.
    private void killotheralerts()
    {
	    // Idle (0) elements are left alone.
	    if(alertstatus!=0) {alertstatus=3;}
	    // Only the info dialog needs its timer reset, because its slide-out runs for infotimerset
	    // seconds in handleinfo. Without the reset, a nearly expired timer would cut the exit
	    // short.
	    if(infostatus!=0) {
		    infostatus=3;
		    infotimer=infotimerset;
	    }
	    // Status 4 makes handlepromo shrink the panel to nothing.
	    if(promostatus!=0) {promostatus=4;}
    }

    // Opens the promo in place of the main menu; it grows in, settles (status 3) and waits for
    // its Done or Store button.
    private void initpromomessage()
    {
	    // showPROMO is cleared so the promo is not opened again from the same flag.
	    showPROMO=false;
	    gamestate=gamestatepromomsg;
	    promostatus=1;
	    promoscale=0.0f;
	    promoxloc=wxsize/2.0f;
	    promoyloc=wysize/2.0f;
	    // The two buttons sit a quarter-width either side of centre and one button-height above
	    // the bottom edge. A 600×400 panel with 80-pixel-high buttons puts them at centre ±150 and
	    // 120 below centre.
	    for(int i=0;i<2;i++) {
		    promobuttonxloc[i]=promoxloc-texturepromo.width/4+i*texturepromo.width/2;
		    promobuttonyloc[i]=promoyloc+texturepromo.height/2-texturepromobutton[i].height;
	    }
    }

    // Scales the promo in (status 1 to 1.2, 2 back to 1.0, 3 open) and out (status 4 to 0).
    private void handlepromo()
    {
	    // Status 3 changes no scale; the panel is just redrawn at 1.0.
	    if(promostatus==0) {return;}
	    if(promostatus==1) {
		    // Growing at 3 per second reaches the 1.2 overshoot in 0.4 s. Shrinking at 2 per
		    // second then settles it at 1.0 after another 0.1 s.
		    promoscale+=3.0f*Time.deltaTime;
		    if(promoscale>1.2f) {
			    promoscale=1.2f;
			    promostatus=2;
		    }
	    } else if(promostatus==2) {
		    promoscale-=2.0f*Time.deltaTime;
		    if(promoscale<1.0f) {
			    promoscale=1.0f;
			    promostatus=3;
		    }
	    } else if(promostatus==4) {
		    // The exit shrinks at 5 per second, so from 1.0 the panel is gone after 0.2 s and
		    // status returns to 0.
		    promoscale-=5.0f*Time.deltaTime;
		    if(promoscale<0.0f) {
			    promoscale=0.0f;
			    promostatus=0;
		    }
	    }
	    convertscreentodisplayxy(promoxloc,promoyloc,1.0f);
	    gobjPromo.transform.position=new Vector3(convx,convy,promolayer);
	    gobjPromo.transform.localScale=new Vector3(promoscale,promoscale,0.0f);
	    // The panel stays active in every non-zero status, but the buttons appear only when status
	    // is 3, so no tap can land on them mid-animation.
	    gobjPromo.SetActive(promostatus!=0);
	    for(int i=0;i<2;i++) {
		    convertscreentodisplayxy(promobuttonxloc[i],promobuttonyloc[i],1.0f);
		    gobjPromoButton[i].transform.position=new Vector3(convx,convy,promolayer-.1f);
		    gobjPromoButton[i].SetActive(promostatus==3);
	    }
    }

    // Check for promo based transition.
    private void checkpromoclick(float x,float y)
    {
	    // Taps count only when the promo is fully open (status 3).
	    if(promostatus!=3) {return;}
	    if(mouseeventtype==mouseeventtypefire1up || mouseeventtype==mouseeventtyperelease) {
	        mouseeventtype=0;
	        float a,b,c,d;
	        // Button 0 is hit-tested against a box the size of its texture around its centre. It
	        // plays the sound, closes the promo and opens the main menu.
	        a=promobuttonxloc[0];
	        a-=texturepromobutton[0].width/2;
	        b=a+texturepromobutton[0].width;
	        c=promobuttonyloc[0];
	        c-=texturepromobutton[0].height/2;
	        d=c+texturepromobutton[0].height;
		    if(x>a && x<b) {
		       if(y>c && y<d) {
			       	playsound(soundidbones);
					promostatus=4;
					initmainmenu();
		       }
		    }
	        // Button 1 uses the same test with its own texture. It closes the promo and starts the
	        // store transition after initbggame.
	        a=promobuttonxloc[1];
	        a-=texturepromobutton[1].width/2;
	        b=a+texturepromobutton[1].width;
	        c=promobuttonyloc[1];
	        c-=texturepromobutton[1].height/2;
	        d=c+texturepromobutton[1].height;
		    if(x>a && x<b) {
		       if(y>c && y<d) {
		       		promostatus=4;
			       	playsound(soundidbones);
		        	initbggame();
		        	inittransitionstore();
		       }
		    }
	    }
    }

    // Check for pending critical url transition.
    private void checkcriticalurlpending()
    {
	    // A zero criticalurl means nothing is pending. Otherwise the URL pair saved by
	    // initnetworkerror is loaded again.
	    if(gamedata.criticalurl==0) {return;}
		loadURL(gamedata.criticalurl,gamedata.lasturl);
    }

    // Initialize transition from network error to splash screen.
    private void inittransitionnetworkerrortosplash()
    {
		// Every play-area element is torn down before initsplash(false) runs. removeplaques is
		// called both before and after the dolls and menu are cleared.
		removeplaquestats();
		removeplaques();
		clearquestionobjects();
		removetarotcards();
		clearicon();
		cleardolls();
		clearplaymenu();
		clearlogo();
		turnoffopponentname();
		removeplaques();
		cleardolltokens();
		// Frames are not hidden at once: initremoveframes sets them retracting, and handleframes
		// finishes the job over the following frames.
		initremoveframes();
		clearplayarea();
		initsplash(false);
	}

    // Turn off all play area items.
    private void clearplayarea()
    {
	    // Only the fixed scenery objects are hidden here; dynamic items are cleared by the
	    // callers' own calls.
	    gobjShelves.SetActive(false);
	    gobjWebs.SetActive(false);
	    gobjTop.SetActive(false);
	    gobjBottom.SetActive(false);
	    gobjCabinet.SetActive(false);
	    gobjHeadPiece.SetActive(false);
	    gobjTimerCover.SetActive(false);
      	// Candles are destroyed, not just hidden, and only when candleson is set.
      	if(candleson) {
	    	destroycandles();
	    }
    }   

}
