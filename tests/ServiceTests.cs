/*
 * Starts the services through the splash scene, with the purchase client's paid list set up first
 * where a test needs it, and checks the log lines and callback results that each service call
 * produces.
 */
using UnityEngine;
using Xunit;

// The services object and its calls.
public class ServiceTests : GameTest
{
	const string UnlockLevels = "com.dallarix.chakraworldsiege.unlocklevels";

	[Fact]
	public void StartUpRestoresAnOwnedUnlockAll()
	{
		// The product is marked paid before the splash scene loads, so the start-up restore finds
		// it already owned.
		AndroidInAppPurchaseManager.Client.SetPaid(UnlockLevels);
		Engine.LoadScene("Splash");
		var services = Script<UDServices>("UDServices");
		// These fields are set after the scene loads but before any frame runs, so the ad set-up
		// uses them.
		services.UnityVideoAdsID = "1234567";
		services.IsVideoAdTestMode = true;
		Engine.Run(0.2f);
		// Owning the unlock deal unlocks level 50 and marks its unlock animation as shown.
		Assert.True(GameConstants.GetLevelUnlocked(50) && GameConstants.IsLevelUnlockAnimShown(50));
		Assert.All(Scenes.Skus, sku => Assert.NotNull(AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(sku)));
		foreach (var line in new[] { "Analytics: tracking started", "Unity Ads: init 1234567 in test mode", "AdMob: init", "Billing: connecting" })
			Assert.Contains(line, log.ToString());
	}

	[Fact]
	public void StartUpWithoutTheDealUnlocksNothing()
	{
		Load("Splash", 0.2f);
		Assert.False(GameConstants.GetLevelUnlocked(2));
	}

	[Fact]
	public void ServiceCallsReachTheirServices()
	{
		Load("Splash", 0.2f);
		// The handlers keep the last result of each call so it can be checked after the frame.
		BillingResult bought = null, consumed = null;
		AndroidInAppPurchaseManager.ActionProductPurchased += r => bought = r;
		AndroidInAppPurchaseManager.ActionProductConsumed += r => consumed = r;
		UDServices.TrackGAEvent("Category", "Action", "Label");
		Assert.Equal(0f, UDServices.GetProductPrice(Scenes.Skus[0]));
		UDServices.PurchaseProduct(Scenes.Skus[1]);
		UDServices.ConsumeProduct(Scenes.Skus[1]);
		Assert.False(UDServices.IsGPSConnected());
		UDServices.GPSSignIn();
		// Purchase and consume results, and the sign-in, arrive only after a frame.
		Engine.Frame();
		// Nothing was marked paid, so the purchase fails but still reports the requested SKU.
		Assert.False(bought.IsSuccess);
		Assert.Equal(Scenes.Skus[1], bought.Purchase.SKU);
		Assert.False(consumed.IsSuccess);
		Assert.False(UDServices.IsProductPurchased(Scenes.Skus[1]));
		Assert.True(UDServices.IsGPSConnected());
		UDServices.ShowAchievementUI();
		UDServices.ShowLeaderboardUI();
		UDServices.UnlockAchievement("first_run");
		UDServices.SubmitLeaderboardScore(42);
		UDServices.ShowInterstitial();
		UDServices.ShowRewardedVideo();
		// No video ad is ready, and no "Watched video" line is logged.
		Assert.False(UDServices.ShowUnityVideoAd());
		foreach (var line in new[] { "Analytics event: Category | Action | Label", "achievements screen", "leaderboards screen",
			"achievement unlocked first_run", "score 42 sent", "no interstitial ready" })
			Assert.Contains(line, log.ToString());
		Assert.DoesNotContain("Watched video", log.ToString());
	}
}
