/*
 * Sets up Android analytics, Unity Ads, in-app billing, a Google Play connection listener and
 * AdMob interstitials when the component starts, and offers static helpers so any script can reach
 * these services without holding a reference. Start runs once: it keeps the object alive,
 * registers the product SKUs and the billing setup handler, and only then calls Init to connect
 * billing. A successful connection leads to OnBillingConnected, which fetches product details.
 * When that fetch finishes, OnRetrieveProductsFinised checks the inventory for the unlock
 * purchase. Each billing handler removes itself when it runs, so it fires once per subscription.
 * Shared state lives in static fields so it carries across scenes.
 */
using UnityEngine;
using SA.Common.Models;
using SA.Common.Pattern;

public class UDServices : MonoBehaviour
{
    [Header("Unity Ads ID")]
    public string UnityVideoAdsID;

    public bool IsVideoAdTestMode;
    [Header("InApps Purchases")]
    public string Base64Key;

    public string[] ProductsIAPs;
    [Header("Google Mobile Ads")]

    public string BannerID;

    public string InterstitialID;

    public static GoogleMobileAdBanner Banner = null;

    [HideInInspector]
    public static GameObject IAPcallbackGO;

    public static GameObject CallBackGO;
    public static string CallBackMethod;

    public void Start()
    {
        // Keeps the services object through scene loads so the subscribed handlers and the static
        // helpers keep working after the first scene.
        DontDestroyOnLoad(gameObject);

        Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();
        Singleton<AndroidGoogleAnalytics>.Instance.SetTrackerID("YOUR_GA_TRACKER_ID");


        UnityEngine.Advertisements.Advertisement.Initialize(UnityVideoAdsID, IsVideoAdTestMode);

        AndroidNativeSettings.Instance.base64EncodedPublicKey = Base64Key;
        // Adds each SKU from the inspector array to the billing client before Init connects; an
        // empty array adds nothing.
        for (int i = 0; i < ProductsIAPs.Length; i++)
            AndroidInAppPurchaseManager.Client.AddProduct(ProductsIAPs[i]);

        // Subscribed before Init calls Connect, so a setup result raised by that connect reaches
        // OnBillingConnected.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

        // Init takes the interstitial unit ID, and one interstitial is loaded at once so the first
        // ShowInterstitial call has an ad to show.
        Singleton<AndroidAdMobController>.Instance.Init(InterstitialID);
        Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
        Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID("YOUR_ADMOB_REWARDED_AD_UNIT_ID");

        Init();
    }

    public void Init()
    {
        AndroidInAppPurchaseManager.Client.Connect();
    }

    public static void TrackGAEvent(string category, string action, string label)
    {
        Singleton<AndroidGoogleAnalytics>.Instance.SendEvent(category, action, label);

    }

    /// <summary>
    /// Returns false at once when no ad is ready; otherwise it starts the rewarded zone and returns
    /// true without waiting for the player to finish.
    /// </summary>
    public static bool ShowUnityVideoAd()
    {
        bool state = false;
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {

            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = (UnityEngine.Advertisements.ShowResult result) =>
                            {
                                state = true;

                            };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", options);
            // The result callback comes only once the ad has closed, after this returns, so true
            // means the ad was shown.
            state = true;
        }
        else
        {
            state = false;
        }
        return state;
    }

    private static void OnBillingConnected(BillingResult result)
    {
        // Removed first, so a later setup event cannot run the product fetch a second time.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        // Product details and inventory are fetched only on a successful connection; a failure
        // just logs.
        if (result.IsSuccess)
        {
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
        }
        else
        {
            Debug.Log("Connection failed");
        }
    }

    private static void OnRetrieveProductsFinised(BillingResult result)
    {


        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        if (result.IsSuccess)
        {
            // When the unlock-all SKU is owned, levels 1 through 50 are marked unlocked and their
            // unlock animation is flagged as shown.
            if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("com.dallarix.chakraworldsiege.unlocklevels"))
            {
                for (int i = 1; i <= 50; i++)
                {
                    GameConstants.SetLevelUnlocked(i, true);
                    GameConstants.IsLevelUnlockAnimShown(i, true);
                }
            }

        }

    }

    /// <summary>
    /// Reads the price from the inventory details that the fetch after connecting fills in.
    /// </summary>
    public static float GetProductPrice(string sku)
    {
        return AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(sku).Price;
    }

    public static void PurchaseProduct(string sku)
    {
        AndroidInAppPurchaseManager.Client.Purchase(sku);
    }

    public static void ConsumeProduct(string sku)
    {
        AndroidInAppPurchaseManager.Client.Consume(sku);

    }

    private static void OnProductPurchased(BillingResult result)
    {
        if (result.IsSuccess)
            Camera.main.SendMessage("PurchaseSuccessful", result.Purchase.SKU);
        else
            Camera.main.SendMessage("PurchaseFailed", result.Purchase.SKU);
    }



    public static bool IsProductPurchased(string sku)
    {
        return AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(sku);
    }

    private static void OnProductConsumed(BillingResult result)
    {
        if (result.IsSuccess)
            IAPcallbackGO.SendMessage("ConsumeSuccessful", result.Purchase.SKU);
        else
            IAPcallbackGO.SendMessage("ConsumeFailed", result.Purchase.SKU);

        // Cleared after each reply, so the caller must set IAPcallbackGO again before every
        // consume.
        IAPcallbackGO = null;
    }

    public static void GPSSignIn()
    {
        Singleton<GooglePlayConnection>.Instance.Connect();
    }

    /// <summary>
    /// Instance handler hooked up in Start; it only logs the outcome and the result code.
    /// </summary>
    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {
            Debug.Log("Connected!");

        }
        else {
            Debug.Log("Cnnection failed with code: " + result.code);
        }
    }

    /// <summary>
    /// Reads the connection's static state, so any script can check whether GPSSignIn's connect has
    /// succeeded.
    /// </summary>
    public static bool IsGPSConnected()
    {
        return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED;

    }

    public static void ShowAchievementUI()
    {
        Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }

    public static void ShowLeaderboardUI()
    {
        Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();

    }

    public static void UnlockAchievement(string name)
    {
        Singleton<GooglePlayManager>.Instance.UnlockAchievement(name);
    }

    public static void SubmitLeaderboardScore(int Score)
    {
        Singleton<GooglePlayManager>.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID", Score);

    }

    /// <summary>
    /// Shows the loaded interstitial and then requests the next one at once, so a later call has an
    /// ad ready.
    /// </summary>
    public static void ShowInterstitial()
    {
        Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd();
        Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
    }

    /// <summary>
    /// Unlike ShowUnityVideoAd, this shows the default placement with no result callback and logs a
    /// GA event whenever an ad was ready; it does nothing otherwise.
    /// </summary>
    public static void ShowRewardedVideo()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
            UDServices.TrackGAEvent("Watched video ", string.Empty, string.Empty);

        }

    }

    public void adViewDidCacheAd(string requestCode)
    {


    }

    public void didFailedToLoadAd(string requestCode)
    {

    }

    public void adViewDidLoadAd(string requestCode)
    {


    }

    public void didFailedToCacheAd(string requestCode)

    {

    }

    public void didInteractWithAd(string requestCode)
    {

    }

    public void willDismissAd(string requestCode)
    {
    }

    public void willLeaveApp(string requestCode)
    {
    }

    public void willPresentAd(string requestCode)
    {
    }

    /// <summary>
    /// Shows a native dialog once a rewarded video reports completion; the reward string is not
    /// used.
    /// </summary>
    public void onRewardVideoCompleted(string reward)
    {
        AndroidDialog.Create("video ad  completed", "well done");
    }

    void OnApplicationQuit()
    {
    }
}
