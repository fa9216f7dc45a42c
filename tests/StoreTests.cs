/*
 * Opens the Store scene with chosen coins and chakra levels, taps its buttons by name, and checks
 * the saved values, the on-screen texts and colors, and the scene that follows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Store.
public class StoreTests : GameTest
{
	const string CoinPack3 = "com.dallarix.chakraworldsiege.coinpack3", UnlockLevels = "com.dallarix.chakraworldsiege.unlocklevels";

	// As the first launch leaves them.
	static Store OpenStore(int coins, int chakraLevel = 1)
	{
		// All four powers get the same level so a test can reason about every button at once.
		GameConstants.RootChakraLevel = GameConstants.RakshaChakraLevel = GameConstants.HeartChakraLevel = GameConstants.ShootObstaclePowerLevel = chakraLevel;
		GameConstants.TotalCoins = coins;
		GameConstants.CurrentLanguage = "English";
		Load("Store");
		return Script<Store>("Store");
	}

	[Fact]
	public void UpgradeSpendsThePriceOrSaysNotEnoughCoins()
	{
		var store = OpenStore(100);
		// Prices at level 1; the first upgrade takes 100 − 50 = 50 coins and raises its price to
		// 700.
		Assert.Equal(new[] { "50", "200", "250", "200" }, store.UpgradeTexts.Select(t => t.text));
		Tap("UpgradeBtns_0");
		Assert.Equal(2, GameConstants.RootChakraLevel);
		Assert.Equal(50, GameConstants.TotalCoins);
		Assert.Equal("50", store.coinsText.text);
		Assert.Equal("700", store.UpgradeTexts[0].text);
		// Slot 1 is now drawn fully red and slot 2 half red, marking one filled slot and one empty
		// one.
		Assert.Equal(1f, store.RootSlots[1].color.r);
		Assert.Equal(0.5f, store.RootSlots[2].color.r);
		Assert.True(store.CommonPopupText.gameObject.activeSelf);
		Assert.Equal("Upgrade Successful", store.CommonPopupText.text);
		Tap("UpgradeBtns_0");
		// 700 is more than the 50 left, so nothing is spent and the level stays at 2.
		Assert.Equal("Not Enough coins", store.CommonPopupText.text);
		Assert.Equal(2, GameConstants.RootChakraLevel);
		Assert.Equal(50, GameConstants.TotalCoins);
	}

	[Fact]
	public void AChakraAtLevelFiveHasItsButtonDisabledAndPriceHidden()
	{
		var store = OpenStore(100000, 5);
		Assert.All(store.UpgradeTexts, t => Assert.False(t.gameObject.activeSelf));
		Assert.All(store.UpgradeBtns, b => Assert.False(b.GetComponent<tk2dButton>().enabled));
		// At level 5 a tap changes neither the level nor the coins.
		Tap("UpgradeBtns_2");
		Assert.Equal(5, GameConstants.HeartChakraLevel);
		Assert.Equal(100000, GameConstants.TotalCoins);
		store = OpenStore(5000, 4);
		Tap("UpgradeBtns_1");
		Assert.Equal(5, GameConstants.RakshaChakraLevel);
		// Reaching level 5 disables only that power's button.
		Assert.False(store.UpgradeBtns[1].GetComponent<tk2dButton>().enabled);
		Assert.True(store.UpgradeBtns[0].GetComponent<tk2dButton>().enabled);
	}

	[Fact]
	public void TabsSwitchPanelsAndEscapeHidesThePopupThenGoesBack()
	{
		// Set before the store opens; it is the scene that the second Escape leads to.
		Store.BackSceneName = "Intro";
		var store = OpenStore(0);
		// Each entry is a tab button, the index of the panel it should show, and the expected
		// description.
		foreach (var (tab, shown, text) in new[] { ("Opencoins", 1, "Buy coins to revive and upgrade"), ("OpenDeals", 2, "Unlock all Cities"), ("OpenUpgrades", 0, "Upgrade the powerups to last \nfor more time") })
		{
			Tap(tab);
			Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), store.Panels.Select(p => p.activeSelf));
			// The selected tab's green channel and its text's red channel mark it as active.
			Assert.Equal(0x81 / 255f, store.PanelsTabs[shown].color.g, 3);
			Assert.Equal(0f, store.PanalTexts[shown].color.r);
			Assert.Equal(text, store.DescriptionText.text);
		}
		store.CommonPopupText.gameObject.SetActive(true);
		Tap("HideCommonPopup");
		Assert.False(store.CommonPopupText.gameObject.activeSelf);
		store.CommonPopupText.gameObject.SetActive(true);
		// The first Escape only hides the popup and stays in the Store; the second one leaves.
		Escape();
		Assert.False(store.CommonPopupText.gameObject.activeSelf);
		Assert.Equal("Store", Engine.sceneName);
		Escape();
		Engine.Frame();
		Assert.Equal("Intro", Engine.sceneName);
	}

	[Fact]
	public void UnpaidPurchasesFailAndPaidOnesAddCoinsOrUnlockAllLevels()
	{
		var store = OpenStore(0);
		foreach (var pack in new[] { "PackOf1000", "UnlockAll" })
		{
			Tap(pack);
			Engine.Run(0.1f);
			// Neither product is marked paid, so each tap shows the failure text and changes
			// nothing.
			Assert.Equal("Purchase Failed", store.CommonPopupText.text);
		}
		Assert.Equal(0, GameConstants.TotalCoins);
		Assert.False(GameConstants.GetLevelUnlocked(2));
		AndroidInAppPurchaseManager.Client.SetPaid(CoinPack3);
		Tap("PackOf6000");
		Engine.Run(0.1f);
		Assert.Equal("Purchase Successful", store.CommonPopupText.text);
		Assert.Equal(6000, GameConstants.TotalCoins);
		Assert.Equal("6000", store.coinsText.text);
		// The coin pack is consumed after it is granted, so it no longer reads as purchased.
		Assert.False(UDServices.IsProductPurchased(CoinPack3));
		AndroidInAppPurchaseManager.Client.SetPaid(UnlockLevels);
		Tap("UnlockAll");
		Engine.Run(0.1f);
		// Every level from 1 to 50 is unlocked with its animation marked as shown.
		Assert.All(Enumerable.Range(1, 50), i => Assert.True(GameConstants.GetLevelUnlocked(i) && GameConstants.IsLevelUnlockAnimShown(i)));
		Assert.True(GameConstants.IsDealPurchased);
	}

	[Fact]
	public void MenuGoesBackToTheSceneThatOpenedTheStore()
	{
		Launch();
		Tap("Store");
		Engine.Run(0.5f);
		Assert.Equal("Store", Engine.sceneName);
		// Menu returns to "Intro", the scene the Store was opened from.
		Tap("Menu");
		Engine.Frame();
		Assert.Equal("Intro", Engine.sceneName);
	}
}
