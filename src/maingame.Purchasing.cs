/*
 * Connects the game to Unity IAP and handles several screens that share this partial class's
 * fields. The purchasing part registers the product catalog, keeps the controller once
 * initialization succeeds, and turns each completed purchase into a coin or token grant, an ad-off
 * call, a subscription flag or a doll unlock. The purchase path runs initunityIAP, then the
 * OnInitialized callback, then initpurchase or unitypurchaseproduct, then ProcessPurchase. Each UI
 * routine fills shared arrays and game objects and sets gamestate: the paged friend list is built
 * from pooled frames, the alert popup is placed every frame, and the manual pin tap is checked
 * against the doll sprite. Pin positions round-trip through comma-separated strings, and animated
 * bonus digits come from a fixed 16-slot pool.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public partial class maingame : MonoBehaviour, IStoreListener {

public void reportsubscribed()
{
}


	void initpurchase(string prd)
	{
		// A request made before OnInitialized has set unityIAPready is dropped with no retry and
		// no message, so the caller cannot tell it was ignored.
		if(unityIAPready){unitypurchaseproduct(prd);}
	}


	// unity IAP

	void initunityIAP()
	{
		// Cleared first so initpurchase refuses purchases until the asynchronous OnInitialized
		// callback sets it true again.
		unityIAPready = false;

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// When UnitySource is "iOS" the subscription is left out of the catalog, so on that
		// platform OnInitialized never finds it and never restores the subscribed state from it.
		if(!UnitySource.Equals("iOS"))
		{
			builder.AddProduct("triviavoodoo_subscription", ProductType.Subscription);
		}

		builder.AddProduct("triviavoodoo_coins_20", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_coins_50", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_coins_100", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_coins_400", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_coins_1000", ProductType.Consumable);

		// The newcoins packs are separate store ids, and ProcessPurchase maps each one to its own
		// coin amount.
		builder.AddProduct("triviavoodoo_newcoins_50", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_newcoins_100", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_newcoins_200", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_newcoins_800", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_newcoins_2000", ProductType.Consumable);

		builder.AddProduct("triviavoodoo_tokens_5", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_tokens_25", ProductType.Consumable);
		builder.AddProduct("triviavoodoo_tokens_100", ProductType.Consumable);

		builder.AddProduct("triviavoodoo_tokens_unlimited", ProductType.NonConsumable);

		builder.AddProduct("triviavoodoo_noads", ProductType.NonConsumable);

		var i = 0;
		// dollstoreids must hold at least maxdollmodels entries, or this loop reads past its end.
		for(i = 0; i < maxdollmodels; i ++)
		{
			builder.AddProduct(dollstoreids[i], ProductType.NonConsumable);
		}

		// Returns at once. The result arrives later through OnInitialized or OnInitializeFailed,
		// with this object as the listener.
		UnityPurchasing.Initialize(this, builder);
	}


//----------------

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// The controller is kept for unitypurchaseproduct, which uses it without checking
		// unityIAPready.
		this.controller = controller;
		this.extensions = extensions;
		unityIAPready = true;

		int i;

		// Restores the subscription at startup from the receipt the store reports, with no
		// purchase event needed. If no subscription receipt exists, subscribed is set false, but
		// subscribedint is left unchanged.
		for(i = 0; i < controller.products.all.Length; i ++)
		{
			var product = controller.products.all[i];
			if(product.definition.id.Equals("triviavoodoo_subscription"))
			{
				subscribed = product.hasReceipt;
				if(subscribed)
				{
					subscribedint = 1;

					turnADSoff();
				}
			}
		}
	}


	public void OnInitializeFailed (InitializationFailureReason error)
	{
		unityIAPready = false;
	}

	public void unitypurchaseproduct(string prd)
	{
		// Precondition: OnInitialized must already have stored controller. initpurchase enforces
		// this, but a direct call here does not.
		controller.InitiatePurchase(prd);
	}

	// This will be called when a purchase completes.
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		// A purchase without a receipt is reported and still returned as Complete, so it is
		// finished and grants nothing.
		if (!e.purchasedProduct.hasReceipt)
		{
			reportbadpurchase(e.purchasedProduct.definition.id);
			return PurchaseProcessingResult.Complete;
		}


		// These checks are plain ifs, not else-ifs, and each id string is distinct, so at most one
		// branch grants anything per event.
		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_tokens_5"))
		{
			purchasetokens(5);
		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_tokens_25"))
		{
			purchasetokens(25);
		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_tokens_100"))
		{
			purchasetokens(100);
		}


		// The coins_10 and coins_25 ids are matched here but are not in the catalog that
		// initunityIAP builds.
		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_10"))
		{
			purchasecoins(10);
		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_20"))
		{
			purchasecoins(20);
		}


		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_25"))
		{
			purchasecoins(25);
		}


		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_50"))
		{
			purchasecoins(50);
		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_100"))
		{
			purchasecoins(100);
		}


		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_400"))
		{
			purchasecoins(400);
		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_coins_1000"))
		{
			purchasecoins(1000);
		}


		// The newcoins ids pay their own amounts, for example triviavoodoo_newcoins_50 grants 50
		// coins, the same as triviavoodoo_coins_50.
		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_newcoins_50"))
		{
			purchasecoins(50);

		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_newcoins_100"))
		{
			purchasecoins(100);

		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_newcoins_200"))
		{
			purchasecoins(200);

		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_newcoins_800"))
		{
			purchasecoins(800);

		}

		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_newcoins_2000"))
		{
			purchasecoins(2000);

		}


		// Sets both the bool and the int form of the subscription state, as OnInitialized does
		// when it finds a receipt.
		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_subscription"))
		{
			subscribed = true;

			subscribedint = 1;
			turnADSoff();
		}


		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_noads"))
		{
			turnADSoff();
			reportnoads();
		}

		// This branch sets no flag here. It only calls updateplayerstats and then
		// reportunlimitedtokens.
		if (e.purchasedProduct.definition.id.Equals("triviavoodoo_tokens_unlimited"))
		{
			updateplayerstats();
			reportunlimitedtokens();
		}


		int i = 0;

		// The doll's array position goes into PurchaseDoll before reportpurchasedoll runs. The
		// loop stops at the first match.
		for(i = 0; i < maxdollmodels; i ++)
		{
			if (e.purchasedProduct.definition.id.Equals(dollstoreids[i]))
			{
				PurchaseDoll = i;
				reportpurchasedoll();
				break;
			}
		}


		// Returning Complete tells Unity IAP that the purchase is fully handled, so it is not
		// delivered again.
		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// Required by IStoreListener. A failed or cancelled purchase changes no game state here.
	/// </summary>
	public void OnPurchaseFailed (UnityEngine.Purchasing.Product i, PurchaseFailureReason p)
	{
	}

	private void OnDeferred (Product item)
	{
	}

	private void OnTransactionsRestored (bool success)
	{
	}




	//-----




	void initgenlistFB()
	{
		// genName and genID must have room for FBfriends.Count entries, and FBfriendName and
		// FBfriendID must hold that many items.
		genlistCount = FBfriends.Count;
		genlistPos = 0;

		var i = 0;
		for(i = 0; i < FBfriends.Count; i ++)
		{
			genName[i] = FBfriendName[i];
			genID[i] = FBfriendID[i];
		}


		// The same title, action and start type are both stored in the genlist fields and passed
		// to initgenlistmenu.
		genlisttext = "Select a Friend to Play";
		genlistaction = frameactionselectFBfriend;
		genliststarttype = gamestarttypeFB;
		initgenlistmenu("Select a Friend to Play", frameactionselectFBfriend, gamestarttypeFB);
	}




	void initgenlistFriends()
	{


		// Resetting genlistPos to 0 makes the menu open on its first page.
		genlistCount = friendCount;
		genlistPos = 0;

		var i = 0;
		for(i = 0; i < friendCount; i ++)
		{
			genName[i] = friendName[i];
			genID[i] = friendID[i];
		}


		genlisttext = "Select a Friend to Play";
		genlistaction = frameactionselectfriend;
		genliststarttype = gamestarttypefriend;
		initgenlistmenu("Select a Friend to Play", frameactionselectfriend, gamestarttypefriend);
	}


	/// <summary>
	/// This builds the same list as initgenlistFriends, but each pick carries
	/// frameactionremovefriend instead of frameactionselectfriend.
	/// </summary>
	void initgenlistFriends2()
	{
		genlistCount = friendCount;
		genlistPos = 0;

		var i = 0;
		for(i = 0; i < friendCount; i ++)
		{
			genName[i] = friendName[i];
			genID[i] = friendID[i];
		}


		genlisttext = "Select a Friend to Remove";
		genlistaction = frameactionremovefriend;
		genliststarttype = gamestarttypefriend;
		initgenlistmenu("Select a Friend to Remove", frameactionremovefriend, gamestarttypefriend);
	}




	void initgenlistmenu(string title, int frameact, int starttype)
	{
		// Existing frames are cleared before new ones are taken from the pool through
		// getframeindex.
		initremoveframes();

		gamestarttype = starttype;

		gamestate = gamestategenlist;

		int index = getframeindex();
		framestatus[index] = 1;
		framedroptime[index] = framedroptimeset;
		frametimer[index] = framedroptimeset;
		framexloc[index] = wxsize / 2f;
		frameyloc[index] = 175;
		// Random.Range with int arguments excludes its upper bound, so the title drops between 175
		// and 206.
		frameyloc[index] += Random.Range(0, 32);
		framezloc[index] = framelayer - 10;
		framexlocfinal[index] = framexloc[index];
		// The final y sits frameswinglength above the start. The anchor y is the offset from start
		// to final, which is -frameswinglength. That makes frameydist equal the start y: for a
		// start of 190, frameydist is 190.
		frameylocfinal[index] = frameyloc[index] - frameswinglength;
		frameanchorxloc[index] = framexloc[index];
		frameanchoryloc[index] = frameylocfinal[index] - frameyloc[index];
		framexdist[index] = framexlocfinal[index] - frameanchorxloc[index];
		frameydist[index] = frameylocfinal[index] - frameanchoryloc[index];
		framexscale[index] = 1;
		frameyscale[index] = 1;
		framealpha[index] = 1;
		frameaction[index] = frameactiontitle;
		convertscreentodisplayxy(framexloc[index], frameyloc[index], 1);
		gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
		gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc = new Rect(0,0,textureframes[frametypetitle].width, textureframes[frametypetitle].height);
		gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypetitle], loc, pv, 1);
		gobjFrames[index].transform.localScale = new Vector3(1, 1, 0);

		addframerotation(index);


		TextMesh tm = gobjFramesText[index].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJbasefontsize;
		tm.characterSize = (int)OBJfontsize;
		tm.alignment = TextAlignment.Center;
		tm.text = title;

		gobjFrames[index].SetActive(true);
		gobjFramesText[index].SetActive(true);

		int cx;
		int cy;

		int q = genlistPos;
		int i;
		// Lays the names out in rows of three. For i = 4, cx = 1 and cy = 1, so x = wxsize/2 +
		// 0..49 and y = 585 + 0..74.
		for(i = 0; i < genlistshowmax; i ++)
		{
			if(q >= genlistCount)
			{
				break;
			}

			cx = i % 3;
			cy = i / 3;



			index = getframeindex();
			framestatus[index] = 1;
			framedroptime[index] = framedroptimeset;
			frametimer[index] = framedroptimeset;
			// frameindex records which genName entry this frame shows, counting from genlistPos.
			frameindex[index] = q;
			framexloc[index] = wxsize / 2f - 450 + cx * 450;
			framexloc[index] += Random.Range(0, 50);
			frameyloc[index] = 325 + cy * 260;

			frameyloc[index] += Random.Range(0, 75);

			// Each entry gets its own z, two apart, so overlapping frames stack in a fixed order.
			framezloc[index] = framelayer + i * 2;
			framexlocfinal[index] = framexloc[index];
			frameylocfinal[index] = frameyloc[index] - frameswinglength;
			frameanchorxloc[index] = framexloc[index];
			frameanchoryloc[index] = frameylocfinal[index] - frameyloc[index];
			framexdist[index] = framexlocfinal[index] - frameanchorxloc[index];
			frameydist[index] = frameylocfinal[index] - frameanchoryloc[index];
			framexscale[index] = 1;
			frameyscale[index] = 1;
			framealpha[index] = 1;
			// Every name frame carries the action passed in, such as selecting or removing a
			// friend.
			frameaction[index] = frameact;
			convertscreentodisplayxy(framexloc[index], frameyloc[index], 1);
			gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
			gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
			tm = gobjFramesText[index].GetComponent<TextMesh>();
			tm.fontSize = (int)OBJbasefontsize;
			tm.characterSize = (int)OBJfontsize;
			tm.alignment = TextAlignment.Center;
			pv = new Vector2(0.5f,0.5f);
				loc = new Rect(0,0,textureframes[frametypefriend].width, textureframes[frametypefriend].height);
			gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypefriend], loc, pv, 1);
			gobjFrames[index].transform.localScale = new Vector3(1, 1, 0);
			tm.text = genName[q];
			addframerotation(index);

			gobjFrames[index].SetActive(true);
			gobjFramesText[index].SetActive(true);
			q ++;

			// Stops before q can index past the genName array, even when genlistCount is larger.
			if(q >= genName.Length)
			{
				break;
			}

			if(q >= genlistCount)
			{
				break;
			}


		}


		index = getframeindex();
		framestatus[index] = 1;
		framedroptime[index] = framedroptimeset;
		frametimer[index] = framedroptimeset;
		framexloc[index] = wxsize / 2f;
		frameyloc[index] = 950;
		framezloc[index] = framelayer + 20;
		framexlocfinal[index] = framexloc[index];
		frameylocfinal[index] = frameyloc[index] - frameswinglength;
		frameanchorxloc[index] = framexloc[index];
		frameanchoryloc[index] = frameylocfinal[index] - frameyloc[index];
		framexdist[index] = framexlocfinal[index] - frameanchorxloc[index];
		frameydist[index] = frameylocfinal[index] - frameanchoryloc[index];
		framexscale[index] = 1;
		frameyscale[index] = 1;
		framealpha[index] = 1;
		frameaction[index] = frameactiongenlistdone;
		convertscreentodisplayxy(framexloc[index], frameyloc[index], 1);
		gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
		gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
		pv = new Vector2(0.5f,0.5f);
		loc = new Rect(0,0,textureframes[frametypedone].width, textureframes[frametypedone].height);
		gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypedone], loc, pv, 1);
		gobjFrames[index].transform.localScale = new Vector3(1, 1, 0);


		tm = gobjFramesText[index].GetComponent<TextMesh>();
		tm.fontSize = (int)OBJbasefontsize;
		tm.characterSize = (int)OBJfontsize;
		tm.alignment = TextAlignment.Center;
		tm.text = "Done";

		gobjFrames[index].SetActive(true);
		gobjFramesText[index].SetActive(true);



		index ++;


		// More appears only if entries remain past this page. With genlistCount 20, genlistshowmax
		// 9 and genlistPos 9, 18 < 20 holds, so More is shown.
		if(genlistPos + genlistshowmax < genlistCount)
		{
			index = getframeindex();
			framestatus[index] = 1;
			framedroptime[index] = framedroptimeset;
			frametimer[index] = framedroptimeset;
			// Sits one texture width in from the right edge, with y at 800 plus 0..49.
			framexloc[index] = rightedge - textureframes[frametypemore].width;
			frameyloc[index] = 800;
			frameyloc[index] += Random.Range(0, 50);
			framezloc[index] = framelayer + 20;
			framexlocfinal[index] = framexloc[index];
			frameylocfinal[index] = frameyloc[index] - frameswinglength;
			frameanchorxloc[index] = framexloc[index];
			frameanchoryloc[index] = frameylocfinal[index] - frameyloc[index];
			framexdist[index] = framexlocfinal[index] - frameanchorxloc[index];
			frameydist[index] = frameylocfinal[index] - frameanchoryloc[index];
			framexscale[index] = 1;
			frameyscale[index] = 1;
			framealpha[index] = 1;
			frameaction[index] = frameactiongenlistmore;
			convertscreentodisplayxy(framexloc[index], frameyloc[index], 1);
			gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
			gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
			pv = new Vector2(0.5f,0.5f);
			loc = new Rect(0,0,textureframes[frametypemore].width, textureframes[frametypemore].height);
			gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypemore], loc, pv, 1);
			gobjFrames[index].transform.localScale = new Vector3(1, 1, 0);


			tm = gobjFramesText[index].GetComponent<TextMesh>();
			tm.fontSize = (int)OBJbasefontsize;
			tm.characterSize = (int)OBJfontsize;
			tm.alignment = TextAlignment.Center;
			tm.text = "More";

			gobjFrames[index].SetActive(true);
			gobjFramesText[index].SetActive(true);

			index ++;
		}

		// Back appears on every page except the first.
		if(genlistPos != 0)
		{
			index = getframeindex();
			framestatus[index] = 1;
			framedroptime[index] = framedroptimeset;
			frametimer[index] = framedroptimeset;
			framexloc[index] = leftedge + textureframes[frametypeback].width;
			frameyloc[index] = 800;
			frameyloc[index] += Random.Range(0, 50);
			framezloc[index] = framelayer + 20;
			framexlocfinal[index] = framexloc[index];
			frameylocfinal[index] = frameyloc[index] - frameswinglength;
			frameanchorxloc[index] = framexloc[index];
			frameanchoryloc[index] = frameylocfinal[index] - frameyloc[index];
			framexdist[index] = framexlocfinal[index] - frameanchorxloc[index];
			frameydist[index] = frameylocfinal[index] - frameanchoryloc[index];
			framexscale[index] = 1;
			frameyscale[index] = 1;
			framealpha[index] = 1;
			frameaction[index] = frameactiongenlistback;
			convertscreentodisplayxy(framexloc[index], frameyloc[index], 1);
			gobjFrames[index].transform.position = new Vector3(convx, convy, framelayer);
			gobjFramesText[index].transform.position = new Vector3(convx, convy, framelayer - 0.1f);
			pv = new Vector2(0.5f,0.5f);
			loc = new Rect(0,0,textureframes[frametypeback].width, textureframes[frametypeback].height);
			gobjFrames[index].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureframes[frametypeback], loc, pv, 1);
			gobjFrames[index].transform.localScale = new Vector3(1, 1, 0);


			tm = gobjFramesText[index].GetComponent<TextMesh>();
			tm.fontSize = (int)OBJbasefontsize;
			tm.characterSize = (int)OBJfontsize;
			tm.alignment = TextAlignment.Center;
			tm.text = "Back";

			gobjFrames[index].SetActive(true);
			gobjFramesText[index].SetActive(true);


			index ++;
		}


		addclutter();
		initframeswing();
	}





	void initalertmessage()
	{
		alertstatus = 1;
		// Both timers restart each time an alert opens.
		alerttimer = alerttimerset;
		alerttimeout = alerttimeoutvalue;


		TextMesh tg = gobjAlertTitleText.GetComponent<TextMesh>();

		tg.fontSize = (int)OBJfont1alertsize;
		tg.characterSize = (int)OBJfont1basesize;
		tg.alignment = TextAlignment.Center;
		tg.text = alerttitle;


		tg = gobjAlertButtonText.GetComponent<TextMesh>();

		tg.fontSize = (int)OBJfont1alertsize;
		tg.characterSize = (int)OBJfont1basesize;
		tg.alignment = TextAlignment.Center;
		tg.text = alertbutton;


		tg = gobjAlertMessageText.GetComponent<TextMesh>();

		tg.fontSize = (int)OBJfont1questionsize;
		tg.characterSize = (int)OBJfont1basesize;
		tg.alignment = TextAlignment.Center;



		// The message is wrapped with getformatstring to fit alertmaxwidth before it is shown.
		string newhint = getformatstring(tg, alertmessage, alertmaxwidth);


		tg.text = newhint;

		alertxloc = wxsize / 2f;
		alertyloc = wysize / 2f;

		// The start and final positions are both the screen centre, so alertxdist and alertydist
		// are 0 and the popup does not travel.
		alertxlocfinal = wxsize / 2f;
		alertylocfinal = wysize / 2f;



		alertxdist = alertxlocfinal - alertxloc;
		alertydist = alertylocfinal - alertyloc;



		float setX = alertxloc;
		float setY = alertyloc;

		// The title is moved by its own rendered height. handlealert places it again at 164 from
		// the centre on the next frame.
		setY += gobjAlertTitleText.GetComponent<Renderer>().bounds.size.y / 1;





		convertscreentodisplayxy(setX, setY, 1);
		gobjAlertTitleText.transform.position = new Vector3(convx, convy, alertlayer - 0.2f);
		gobjAlertTitleText.transform.localScale = new Vector3(1, 1, 0);
		gobjAlertTitleText.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);




		setX = alertxloc;
		setY = alertyloc;



		convertscreentodisplayxy(setX, setY, 1);
		gobjAlertMessageText.transform.position = new Vector3(convx, convy, alertlayer - 0.2f);
		gobjAlertMessageText.transform.localScale = new Vector3(1, 1, 0);
		gobjAlertMessageText.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);


		// The coins are handed to initcoinslide once, then cleared so the slide does not repeat.
		if(alertcoins > 0)
		{
			initcoinslide(alertcoins, hintxloc, hintyloc);
			alertcoins = 0;
		}
	}


	void handlealert()
	{
		if(alertstatus == 0)
		{
			return;
		}

		// Status 1 keeps the alert showing. Status 3 is turned into 0 here, so it reaches the hide
		// branch in this same call. Any other nonzero status is also kept showing.
		if(alertstatus == 1)
		{
		}
		else if(alertstatus == 3)
		{
			alertstatus = 0;
		}

		if(alertstatus != 0)
		{

			// Counts the timeout down by frame time and clamps it at 0, so it never goes negative.
			alerttimeout -= Time.deltaTime;
			if(alerttimeout < 0)
			{
				alerttimeout = 0;
			}


			convertscreentodisplayxy(alertxloc, alertyloc, 1);
			gobjAlert.transform.position = new Vector3(convx, convy, alertlayer);
			gobjAlert.transform.localScale = new Vector3(1, 1, 0);


			float setX = alertxloc;
			float setY = alertyloc;

			// The title sits 164 units from the centre on one side and the button 164 units on the
			// other. The message stays at the centre.
			setY -= 164;

			convertscreentodisplayxy(setX, setY, 1);
			gobjAlertTitleText.transform.position = new Vector3(convx, convy, alertlayer - 0.2f);
			gobjAlertTitleText.transform.localScale = new Vector3(1, 1, 0);
			gobjAlertTitleText.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);


			setX = alertxloc;
			setY = alertyloc;
			setY += 164;

			convertscreentodisplayxy(setX, setY, 1);
			gobjAlertButtonText.transform.position = new Vector3(convx, convy, alertlayer - 0.2f);
			gobjAlertButtonText.transform.localScale = new Vector3(1, 1, 0);
			gobjAlertButtonText.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);

			setX = alertxloc;
			setY = alertyloc;

			convertscreentodisplayxy(setX, setY, 1);
			gobjAlertMessageText.transform.position = new Vector3(convx, convy, alertlayer - 0.2f);
			gobjAlertMessageText.transform.localScale = new Vector3(1, 1, 0);
			gobjAlertMessageText.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);


			gobjAlert.SetActive(true);
			gobjAlertTitleText.SetActive(true);
			gobjAlertButtonText.SetActive(true);
			gobjAlertMessageText.SetActive(true);
		}
		else
		{
			// Reached only on the call where status 3 was just changed to 0. Later calls return
			// early at status 0.
			gobjAlert.SetActive(false);
			gobjAlertTitleText.SetActive(false);
			gobjAlertButtonText.SetActive(false);
			gobjAlertMessageText.SetActive(false);
		}
	}





	void unpackpinlocs()
	{
		int at = 0;

		int i;

		at = 0;
		// Each pin uses one character of youids and two comma-terminated numbers from youlocs.
		for(i = 0; i < youpins; i ++)
		{
			if(i >= youids.Length)
			{
				break;
			}

			youidvals[i] = youids[i];
			// Subtracting 48, the code of the character '0', turns a digit character into its
			// value, so '7' becomes 7.
			youidvals[i] -= 48;

			string val = getnextvalue(youlocs, at);
			// Skips the value and its comma. For "12,34," the first read returns "12" and at
			// becomes 3, and the next returns "34" and at becomes 6.
			at += 1 + val.Length;
			youlocsvals[i,0] = parseint(val);

			val = getnextvalue(youlocs, at);
			at += 1 + val.Length;
			youlocsvals[i,1] = parseint(val);
		}


		// The opponent string is parsed from its own start, so at is reset.
		at = 0;
		for(i = 0; i < opppins; i ++)
		{
			if(i >= oppids.Length)
			{
				break;
			}

			oppidvals[i] = oppids[i];
			oppidvals[i] -= 48;

			string val = getnextvalue(opplocs, at);
			at += 1 + val.Length;
			opplocsvals[i,0] = parseint(val);

			val = getnextvalue(opplocs, at);
			at += 1 + val.Length;
			opplocsvals[i,1] = parseint(val);
		}
	}



	void packpinlocs()
	{
		int i;

		// With no pins, the placeholders "0" and "0,0," are written rather than empty strings.
		if(youpins == 0)
		{
			youids = "0";
			youlocs = "0,0,";
		}
		else
		{
			youids = "";
			youlocs = "";

			for(i = 0; i < youpins; i ++)
			{
				// Ids are joined with no separator, so unpackpinlocs can only read them back if
				// each is a single digit from 0 to 9. For ids 1 and 4 with locations (10,20) and
				// (30,40), the result is youids "14" and youlocs "10,20,30,40,".
				youids += "" + youidvals[i];
				youlocs += "" + youlocsvals[i,0] + "," + youlocsvals[i,1] + ",";
			}
		}

		if(opppins == 0)
		{
			oppids = "0";
			opplocs = "0,0,";
		}
		else
		{
			oppids = "";
			opplocs = "";

			for(i = 0; i < opppins; i ++)
			{
				oppids += "" + oppidvals[i];
				opplocs += "" + opplocsvals[i,0] + "," + opplocsvals[i,1] + ",";
			}
		}
	}




	string getnextvalue(string val, int pos)
	{
		// Reads characters from pos up to the next comma, which is code 44, and returns them
		// without the comma. The string must contain a comma at or after pos.
		string retval = "";

		while(true)
		{
			int chk = val[pos];
			pos ++;
			if(chk == 44)
			{
				break;
			}

			retval += (char)chk;
		}

		return retval;
	}



	void initmanualpins()
	{
		gamestate = gamestatemanualpin;

		gobjPlacePin.SetActive(true);

		// Question box state 4 is set, and answer boxes in state 3 among the first five move to
		// state 4.
		qboxstate = 4;
		int i;

		for(i = 0; i < 5; i ++)
		{
			if(aboxstate[i] == 3)
			{
				aboxstate[i] = 4;
			}
		}

		// The placement hint is shown only while its bit, taken from powertable, is clear in
		// gamedata.Hints3.
		if((gamedata.Hints3 & powertable[hintindexplacepins]) == 0)
		{
			hintshown = 0;
			inittransitionhint(hintindexplacepins, gamestatemanualpin);
		}
	}



	void checkmanualpinlinks(int mx, int my)
	{
		if((mouseeventtype == mouseeventtypefire1up) ||	(mouseeventtype == mouseeventtyperelease))
		{
			// The event is consumed before any check, so one release is handled once, even when
			// the tap is rejected.
			mouseeventtype = 0;

			// The hit box is doll 1's texture rectangle centred on dollsxloc[1] and dollsyloc[1],
			// using integer half-widths.
			if((mx < dollsxloc[1] - texturedolls[1].width / 2) || (mx >= dollsxloc[1] + texturedolls[1].width / 2))
			{
				return;
			}

			if((my < dollsyloc[1] - texturedolls[1].height / 2) || (my >= dollsyloc[1] + texturedolls[1].height / 2))
			{
				return;
			}


			Color col;
			int tx = (int)(mx - (dollsxloc[1] - texturedolls[1].width / 2));
			int ty = (int)(my - (dollsyloc[1] - texturedolls[1].height / 2));
			// Flips y because Texture2D.GetPixel counts rows from the bottom. The texture must be
			// readable for GetPixel to work.
			ty = texturedolls[1].height - ty;
			col = texturedolls[1].GetPixel(tx, ty);

			// Taps on fully transparent pixels are outside the doll's shape and are ignored.
			if(col.a == 0)
			{
				return;
			}


			marksxloc = mx - (dollsxloc[1] - texturedolls[1].width / 2);
			marksyloc = my - (dollsyloc[1] - texturedolls[1].height / 2);

			int i;
			int d1;
			bool dupefound = false;
			// A tap is refused if it lies within 3 pixels on both axes of an existing opponent
			// pin. With a pin at (100,200), a tap at (102,197) gives offsets of 2 and 3, so it is
			// refused.
			for(i = 0; i < opppins; i ++)
			{
				d1 = opplocsvals[i,0] - (int)marksxloc;
				d1 = Mathf.Abs(d1);
				if(d1 < 4)
				{
				d1 = opplocsvals[i,1] - (int)marksyloc;
				d1 = Mathf.Abs(d1);
				if(d1 < 4)
				{
				dupefound = true;
					break;
				}
				}
			}

			if(dupefound)
			{
				return;
			}

			initpinhead(2, marksxloc, marksyloc);
			gobjPlacePin.SetActive(false);

			// The pause state keeps further taps from placing more pins until other code changes
			// gamestate.
			gamestate = gamestatemanualpinpause;
		}
	}


	void initdigit(int dig, float x1, float y1, float x2, float y2)
	{
		int i;

		// Takes the first free slot of 16. When all are busy, the digit is silently not shown.
		for(i = 0; i < 16; i ++)
		{
			if(digitstatus[i] == 0)
			{
				digitstatus[i] = 1;
				digittype[i] = dig;
				digitxloc[i] = x1;
				digityloc[i] = y1;
				digitxlocfinal[i] = x2;
				digitylocfinal[i] = y2;
				// Stores the total travel. Going from x 100 to x 400 gives a digitxdist of 300.
				digitxdist[i] = digitxlocfinal[i] - digitxloc[i];
				digitydist[i] = digitylocfinal[i] - digityloc[i];
				digittimer[i] = digittimeset;

				pv = new Vector2(0.5f,0.5f);
				loc = new Rect(0,0,texturebonusdigits[dig].width, texturebonusdigits[dig].height);
				// The sprite uses a centre pivot and 1 pixel per unit, like the frames above.
				gobjDigits[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturebonusdigits[dig], loc, pv, 1);

				break;
			}
		}
	}

}
