/*
 * Drives the shop scene: four powers are upgraded with coins over five levels, three tabbed panels
 * are switched by button events, and coin packs or a level unlock are bought through in-app
 * billing. Button presses arrive as event strings in ButtonActions. Purchase results arrive later
 * through the billing manager's event, which is subscribed only while the store is enabled, and
 * PurchaseSuccessful credits the coins and consumes the product. Every upgrade path ends in
 * DisableBtns, which greys out maxed powers. Escape closes the popup if it is shown, and otherwise
 * returns to BackSceneName.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Holoville.HOTween;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

    /// <summary>
    /// Index 0 is the upgrades panel, 1 the coins panel and 2 the deals panel; PanelsTabs and
    /// PanalTexts follow the same order.
    /// </summary>
    public GameObject[] Panels;
    public tk2dSprite[] PanelsTabs;

	/// <summary>
	/// Each table gives the cost of the next upgrade, indexed by current level minus one: Root at
	/// level 1 costs 50, and at level 4 it costs 2250. The sixth entry is the one read once a level
	/// reaches 6.
	/// </summary>
	public static int[] RootUpgradeSlots= new int[]{ 50,700,1350,2250,3500,0};
	public static int[] RakshaUpgradeSlots= new int[]{ 250,600,1000,2500,5000,0};
	public static int[] HeartUpgradeSlots= new int[]{ 200,450,1100,2000,4000,0};
	public static int[] SolarUpgradeSlots= new int[]{ 200,450,1100,2000,4000,0};

    /// <summary>
    /// Each power has five level indicators; slot i-1 is lit white when the level is at least i.
    /// </summary>
    public tk2dSprite[] RakshaSlots;
    public tk2dSprite[] RootSlots;
    public tk2dSprite[] HeartSlots;
    public tk2dSprite[] SolarSlots;
    /// <summary>
    /// Buttons are ordered Root, Raksha, Heart, Solar, but UpgradeTexts is ordered Root, Heart,
    /// Raksha, Solar; keep both orders in mind when adding a power.
    /// </summary>
    public tk2dSprite[] UpgradeBtns;
	public tk2dTextMesh[] UpgradeTexts;
	public tk2dTextMesh[] PanalTexts;
	public tk2dTextMesh coinsText;
	public tk2dTextMesh DescriptionText;
	public tk2dTextMesh CommonPopupText;

	public tk2dTextMesh[] CommonStoreText;
	public tk2dFontData Hindi;

	/// <summary>
	/// Must hold a valid scene name before Menu runs; nothing in this class assigns it.
	/// </summary>
	public static string BackSceneName;
    // Use this for initialization
    void Start () 
	{
		
		UDServices.TrackGAEvent("Opened store"," ",string.Empty);

		// Each label shows the price of the next level: Heart at level 2 reads
		// HeartUpgradeSlots[1], which is 450. Levels must be 1 to 6 here, or the index falls
		// outside the table.
		UpgradeTexts[0].text = RootUpgradeSlots[(GameConstants.RootChakraLevel)-1].ToString();
		UpgradeTexts[1].text = HeartUpgradeSlots[(GameConstants.HeartChakraLevel)-1].ToString();
		UpgradeTexts[2].text = RakshaUpgradeSlots[(GameConstants.RakshaChakraLevel)-1].ToString();
		UpgradeTexts[3].text = SolarUpgradeSlots[(GameConstants.ShootObstaclePowerLevel)-1].ToString();

		Updatecoins();
		// The store opens on the upgrades tab every time the scene starts.
		ButtonActions("OpenUpgrades");
		

		// At level 3 this lights slots 0, 1 and 2 and leaves 3 and 4 in their scene colour.
		for(int i=1 ; i < 6 ; i++)
		{
			if(i <= GameConstants.RakshaChakraLevel)
			{
				RakshaSlots[i-1].color = new Color32(0xff,0xff,0xff,0xff);
			}
		}

		for(int i=1 ; i < 6 ; i++)
		{
			if(i <= GameConstants.RootChakraLevel)
			{
				RootSlots[i-1].color = new Color32(0xff,0xff,0xff,0xff);
				
			}
		}

		for(int i=1 ; i < 6 ; i++)
		{
			if(i <= GameConstants.HeartChakraLevel)
			{
				HeartSlots[i-1].color = new Color32(0xff,0xff,0xff,0xff);
			}
		}

		for(int i=1 ; i < 6 ; i++)
		{
			if(i <= GameConstants.ShootObstaclePowerLevel)
			{
				SolarSlots[i-1].color = new Color32(0xff,0xff,0xff,0xff);
			}
		}

		// Maxed powers hide their price label; DisableBtns below greys the matching button.
		if(GameConstants.RakshaChakraLevel >= 5)
		{
			UpgradeTexts[2].gameObject.SetActive(false);
		}

		if(GameConstants.RootChakraLevel >= 5){
			UpgradeTexts[0].gameObject.SetActive(false);
		}

		if(GameConstants.HeartChakraLevel >= 5){
			UpgradeTexts[1].gameObject.SetActive(false);
		}

		if(GameConstants.ShootObstaclePowerLevel >= 5){
			UpgradeTexts[3].gameObject.SetActive(false);
		}
		
		DisableBtns();
		
	}



	/// <summary>
	/// Because these handlers are subscribed only while the store is enabled, purchase callbacks
	/// stop reaching it once it is disabled; OnDisable removes the same two handlers.
	/// </summary>
	void OnEnable()
	{
		AndroidInAppPurchaseManager.ActionProductPurchased += PurchaseSuccessful;
		AndroidInAppPurchaseManager.ActionProductConsumed += ConsumeSucessful;
	}

	void OnDisable()
	{
		AndroidInAppPurchaseManager.ActionProductConsumed -= ConsumeSucessful;
		AndroidInAppPurchaseManager.ActionProductPurchased -= PurchaseSuccessful;
	}
	
	/// <summary>
	/// Greys a maxed power's button to alpha 0x6f and turns off its tk2dButton so it no longer
	/// responds.
	/// </summary>
	private void DisableBtns()
	{
		if(GameConstants.RootChakraLevel >= 5){
			UpgradeBtns[0].color =  new Color32(0xff,0xff,0xff,0x6f);
			UpgradeBtns[0].gameObject.GetComponent<tk2dButton>().enabled = false;
			}
		
		if(GameConstants.RakshaChakraLevel >= 5){
			UpgradeBtns[1].color =  new Color32(0xff,0xff,0xff,0x6f);
			UpgradeBtns[1].gameObject.GetComponent<tk2dButton>().enabled = false;
			}
		
		if(GameConstants.HeartChakraLevel >= 5){
			UpgradeBtns[2].color =  new Color32(0xff,0xff,0xff,0x6f);
			UpgradeBtns[2].gameObject.GetComponent<tk2dButton>().enabled = false;
			}

		if(GameConstants.ShootObstaclePowerLevel >= 5){
			UpgradeBtns[3].color =  new Color32(0xff,0xff,0xff,0x6f);
			UpgradeBtns[3].gameObject.GetComponent<tk2dButton>().enabled = false;
			}
	}



	/// <summary>
	/// Pays the cost for the current level, raises the level, lights the new slot and shows the
	/// next price. For example, at level 2 with 700 coins it pays 600, reaches level 3 and then
	/// shows 1000.
	/// </summary>
	void UpgradeRakshaChakra()
	{
		// The analytics event is sent before the coin check, so it also fires on failed attempts.
		UDServices.TrackGAEvent("Upgraded ","Raksha chakra",string.Empty);
		if(GameConstants.TotalCoins >= RakshaUpgradeSlots[(GameConstants.RakshaChakraLevel)-1] && GameConstants.RakshaChakraLevel <= 5)
		{
			GameConstants.TotalCoins-=RakshaUpgradeSlots[(GameConstants.RakshaChakraLevel)-1];
			GameConstants.RakshaChakraLevel+=1;
			RakshaSlots[(GameConstants.RakshaChakraLevel)-1].color = new Color32(0xff,0xff,0xff,0xff);
			UpgradeTexts[2].text = RakshaUpgradeSlots[(GameConstants.RakshaChakraLevel)-1].ToString();
			// Popup text is replaced only for English; in other languages the popup keeps the text
			// it already had.
			if(GameConstants.CurrentLanguage=="English")
				CommonPopupText.text = "Upgrade Successful";
			
			Updatecoins();
			CommonPopupText.gameObject.SetActive(true);
		}
		else
		{
			if(GameConstants.CurrentLanguage=="English")
				CommonPopupText.text = "Not Enough coins";
			
			CommonPopupText.gameObject.SetActive(true);
		}
		// Runs on both branches, so a power that has just reached level 5 is greyed at once.
		DisableBtns();
	}


	void UpgradeRootChakra()
	{
		UDServices.TrackGAEvent("Upgraded ","Root chakra",string.Empty);
		// Root at level 1 needs at least 50 coins; with 40 coins the else branch shows the popup
		// and nothing changes.
		if(GameConstants.TotalCoins >= RootUpgradeSlots[(GameConstants.RootChakraLevel)-1] && GameConstants.RootChakraLevel <= 5)
		{
			GameConstants.TotalCoins-=RootUpgradeSlots[(GameConstants.RootChakraLevel)-1];
			GameConstants.RootChakraLevel+=1;
			RootSlots[(GameConstants.RootChakraLevel)-1].color = new Color32(0xff,0xff,0xff,0xff);
			UpgradeTexts[0].text = RootUpgradeSlots[(GameConstants.RootChakraLevel)-1].ToString();
			// Unlike the Raksha path, this success text is set in every language.
			CommonPopupText.text = "Upgrade Successful";
			Updatecoins();
			CommonPopupText.gameObject.SetActive(true);
		}
		else
		{
			

			if(GameConstants.CurrentLanguage=="English")
				CommonPopupText.text = "Not Enough coins";

			CommonPopupText.gameObject.SetActive(true);
		}
		DisableBtns();
	}
	
	void UpgradeHeartChakra()
	{
		UDServices.TrackGAEvent("Upgraded ","Heart chakra",string.Empty);
		// Heart at level 3 costs 1100; paying it reaches level 4, and the label then shows 2000.
		if(GameConstants.TotalCoins >= HeartUpgradeSlots[(GameConstants.HeartChakraLevel)-1] && GameConstants.HeartChakraLevel <= 5)
		{
			GameConstants.TotalCoins-=HeartUpgradeSlots[(GameConstants.HeartChakraLevel)-1];
			GameConstants.HeartChakraLevel+=1;
			HeartSlots[(GameConstants.HeartChakraLevel)-1].color = new Color32(0xff,0xff,0xff,0xff);
			UpgradeTexts[1].text = HeartUpgradeSlots[(GameConstants.HeartChakraLevel)-1].ToString();
			CommonPopupText.text = "Upgrade Successful";
			Updatecoins();
			CommonPopupText.gameObject.SetActive(true);
		}
		else
		{
			

			if(GameConstants.CurrentLanguage=="English")
				CommonPopupText.text = "Not Enough coins";
		
			CommonPopupText.gameObject.SetActive(true);
		}
		DisableBtns();
	}

	void UpgradeSolarChakra()
	{
		UDServices.TrackGAEvent("Upgraded ","Solar chakra",string.Empty);
		// Solar uses the same cost values as Heart but is stored as ShootObstaclePowerLevel.
		if(GameConstants.TotalCoins >= SolarUpgradeSlots[(GameConstants.ShootObstaclePowerLevel)-1] && GameConstants.ShootObstaclePowerLevel <= 5)
		{
			GameConstants.TotalCoins-=SolarUpgradeSlots[(GameConstants.ShootObstaclePowerLevel)-1];
			GameConstants.ShootObstaclePowerLevel+=1;
			SolarSlots[(GameConstants.ShootObstaclePowerLevel)-1].color = new Color32(0xff,0xff,0xff,0xff);
			UpgradeTexts[3].text = SolarUpgradeSlots[(GameConstants.ShootObstaclePowerLevel)-1].ToString();
			CommonPopupText.text = "Upgrade Successful";
			Updatecoins();
			CommonPopupText.gameObject.SetActive(true);
		}
		else
		{
			CommonPopupText.text = "Not Enough coins";
			CommonPopupText.gameObject.SetActive(true);
		}
		DisableBtns();
	}

	void Updatecoins()
	{
		// Commit rebuilds the text mesh so the new value appears; every coin change in this class
		// calls this method afterwards.
		coinsText.text = GameConstants.TotalCoins.ToString();
		coinsText.Commit();

	}

	void HideCommonPopup()
	{
		CommonPopupText.gameObject.SetActive(false);
	}

    /// <summary>
    /// Handles every button: the event string selects a tab, a scene change or a billing request.
    /// </summary>
    void ButtonActions(string evnt)
	{
        switch (evnt) 
		{
		case "Menu":
			SceneManager.LoadScene(BackSceneName);
            break;
            
        // Each tab case activates one panel, colours its tab orange with black text, and resets
        // the other two tabs to white.
        case "OpenUpgrades":
			DescriptionText.text = "Upgrade the powerups to last \nfor more time";
            Panels[0].SetActive(true);
			PanalTexts[0].color = new Color(0.0f,0.0f,0.0f,1.0f);
			PanelsTabs[0].color = new Color32(0xd8,0x81,0x00,255);
			
            Panels[1].SetActive(false);
			PanalTexts[1].color = new Color(1.0f,1.0f,1.0f,1.0f);
			PanelsTabs[1].color = new Color32(0xff,0xff,0xff,255);
			
			Panels[2].SetActive(false);
			PanalTexts[2].color = new Color(1.0f,1.0f,1.0f,1.0f);
			PanelsTabs[2].color = new Color32(0xff,0xff,0xff,255);
            break;
        
		case "Opencoins":
			DescriptionText.text = "Buy coins to revive and upgrade";
            Panels[1].SetActive(true);
			PanalTexts[1].color = new Color(0.0f,0.0f,0.0f,1.0f);
			PanelsTabs[1].color = new Color32(0xd8,0x81,0x00,255);
            
            Panels[0].SetActive(false);
			PanalTexts[0].color = new Color(1.0f,1.0f,1.0f,1.0f);
			PanelsTabs[0].color = new Color32(0xff,0xff,0xff,255);
		 
		    Panels[2].SetActive(false);
			PanalTexts[2].color = new Color(1.0f,1.0f,1.0f,1.0f);
			PanelsTabs[2].color = new Color32(0xff,0xff,0xff,255);
            break;
        
		case "OpenDeals":
			DescriptionText.text = "Unlock all Cities";
            Panels[0].SetActive(false);
			PanalTexts[0].color = new Color(1.0f,1.0f,1.0f,1.0f);
			PanelsTabs[0].color = new Color32(0xff,0xff,0xff,255);
        
            Panels[1].SetActive(false);
			PanalTexts[1].color = new Color(1.0f,1.0f,1.0f,1.0f);
			PanelsTabs[1].color = new Color32(0xff,0xff,0xff,255);
            
            Panels[2].SetActive(true);
			PanalTexts[2].color = new Color(0.0f,0.0f,0.0f,1.0f);
			PanelsTabs[2].color = new Color32(0xd8,0x81,0x00,255);
            break;

        // Purchase cases only start the billing request; coins are added later, in
        // PurchaseSuccessful, when the result arrives.
        case "PackOf1000":
			UDServices.TrackGAEvent("Purchased ","Coins pack ","1000 Coins");
			UDServices.PurchaseProduct("com.dallarix.chakraworldsiege.coinpack1");
				break;
            
        case "PackOf3000":
			UDServices.TrackGAEvent("Purchased ","Coins pack ","3000 Coins");
			UDServices.PurchaseProduct("com.dallarix.chakraworldsiege.coinpack2");
				break;
		case "PackOf6000":
			UDServices.TrackGAEvent("Purchased ","Coins pack ","6000 Coins");
			UDServices.PurchaseProduct("com.dallarix.chakraworldsiege.coinpack3");
				Updatecoins();
				break;

		case "PackOf15000":
			UDServices.TrackGAEvent("Purchased ","Coins pack ","15000 Coins");
			UDServices.PurchaseProduct("com.dallarix.chakraworldsiege.coinpack4");
				Updatecoins();
				break;

		case "UnlockAll":
			UDServices.TrackGAEvent("Unlocked ","All Levels",string.Empty);
			UDServices.PurchaseProduct("com.dallarix.chakraworldsiege.unlocklevels");
			break;

		
        }
        
    }

	private void PurchaseProduct(string sku)
	{
		AndroidInAppPurchaseManager.Client.Purchase(sku);
	}

	/// <summary>
	/// Called by the billing manager. On success it matches the SKU and credits the pack, then
	/// consumes coin packs so they can be bought again; the level unlock is not consumed.
	/// </summary>
	void PurchaseSuccessful(BillingResult obj)
	{
		if(obj.IsSuccess)
		{
			CommonPopupText.text = "Purchase Successful";
			CommonPopupText.gameObject.SetActive(true);
			string sku = obj.Purchase.SKU;

			switch(sku)
			{

				case "com.dallarix.chakraworldsiege.coinpack1":
					GameConstants.TotalCoins += 1000;
					Updatecoins();
					UDServices.TrackGAEvent("Purchased ","Coins pack ","1000 Coins");
					AndroidInAppPurchaseManager.Client.Consume(sku);
					break;

				case "com.dallarix.chakraworldsiege.coinpack2":
					GameConstants.TotalCoins += 3000;
					Updatecoins();
					UDServices.TrackGAEvent("Purchased ","Coins pack ","3000 Coins");
					AndroidInAppPurchaseManager.Client.Consume(sku);
					break;

				case "com.dallarix.chakraworldsiege.coinpack3":
					GameConstants.TotalCoins += 6000;
					Updatecoins();
					UDServices.TrackGAEvent("Purchased ","Coins pack ","6000 Coins");
					AndroidInAppPurchaseManager.Client.Consume(sku);
					break;

				case "com.dallarix.chakraworldsiege.coinpack4":
				GameConstants.TotalCoins += 15000;
					Updatecoins();
					UDServices.TrackGAEvent("Purchased ","Coins pack ","15000 Coins");
					AndroidInAppPurchaseManager.Client.Consume(sku);
					break;

				case "com.dallarix.chakraworldsiege.unlocklevels":
					  // For levels 1 through 50 this sets each level unlocked and calls
					  // IsLevelUnlockAnimShown with true, then records the deal as purchased.
					  for(int i=1 ; i <=50 ; i++)
						{
							GameConstants.SetLevelUnlocked(i,true);
							GameConstants.IsLevelUnlockAnimShown(i,true);
							}
							GameConstants.IsDealPurchased = true;
							UDServices.TrackGAEvent("Purchased ","Deal pack ","All Levels Unlock");
					break;
			}
			
		}
		else
		{
			// Any unsuccessful billing result ends here, and no coins or unlocks change.
			CommonPopupText.text = "Purchase Failed";
			CommonPopupText.gameObject.SetActive(true);
		}
	}

	void ConsumeSucessful(BillingResult obj)
	{

	}



    // Update is called once per frame
    void Update () 
	{


		// Escape first dismisses an open popup; only a press made while no popup is shown leaves
		// for BackSceneName.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(CommonPopupText.gameObject.activeSelf){
				HideCommonPopup();
			}
			else
			{
					ButtonActions("Menu");
			}
		}
	
	}

}
