// Plain stand-ins for the Android services plugin: analytics, billing, Play Games sign-in, achievements and
// leaderboards, saved games, AdMob ads and native dialogs. These services are not rebuilt: each call says
// in the log what it did. Answers come on a later frame, as the real callbacks do. Billing answers unpaid:
// nothing is owned and every purchase fails, unless a test's own call to SetPaid pays for a product.
// No ad is ever ready.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SA.Common.Models;
using SA.Common.Pattern;

namespace SA.Common.Pattern
{
	// One object of T, made on first use and kept across scene loads.
	public static class Singleton<T> where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					var go = new GameObject(typeof(T).Name);
					instance = go.AddComponent<T>();
					UnityEngine.Object.DontDestroyOnLoad(go);
				}
				return instance;
			}
		}
	}
}

namespace SA.Common.Models
{
	public class Result
	{
		public bool IsSuccess;
	}
}

public class AndroidServiceStandIn : MonoBehaviour
{
	protected void Later(Action answer) { StartCoroutine(Answer(answer)); }

	static IEnumerator Answer(Action answer)
	{
		yield return null;
		answer();
	}
}

public class AndroidGoogleAnalytics : MonoBehaviour
{
	public void StartTracking() { Debug.Log("Analytics: tracking started"); }
	public void SetTrackerID(string trackerId) { Debug.Log("Analytics: tracker " + trackerId); }
	public void SendEvent(string category, string action, string label) { Debug.Log("Analytics event: " + category + " | " + action + " | " + label); }
}

public class AndroidNativeSettings
{
	public static readonly AndroidNativeSettings Instance = new AndroidNativeSettings();
	public string base64EncodedPublicKey;
}

public class BillingPurchase
{
	public string SKU;
}

public class BillingResult : Result
{
	public BillingPurchase Purchase;
}

public class BillingProduct
{
	public float Price;
}

public class BillingInventory
{
	internal readonly Dictionary<string, BillingProduct> products = new Dictionary<string, BillingProduct>();
	internal readonly HashSet<string> paid = new HashSet<string>();

	public bool IsProductPurchased(string sku) { return paid.Contains(sku); }
	public BillingProduct GetProductDetails(string sku) { return products.TryGetValue(sku, out var p) ? p : null; }
}

public class AndroidInAppPurchaseManager : AndroidServiceStandIn
{
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;

	public static AndroidInAppPurchaseManager Client { get { return Singleton<AndroidInAppPurchaseManager>.Instance; } }

	public readonly BillingInventory Inventory = new BillingInventory();

	/// <summary>
	/// Products carry no store data: every BillingProduct keeps Price 0, and RetrieveProducDetails
	/// fills nothing in, whereas Google Play billing returns each product's price.
	/// </summary>
	public void AddProduct(string sku) { Inventory.products[sku] = new BillingProduct(); }

	public void Connect()
	{
		Debug.Log("Billing: connecting");
		// Setup always reports success on the next frame, with no network or key check, unlike
		// Google Play billing, which can fail.
		Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult { IsSuccess = true }));
	}

	public void RetrieveProducDetails()
	{
		Later(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult { IsSuccess = true }));
	}

	public void Purchase(string sku)
	{
		bool paid = Inventory.paid.Contains(sku);
		Debug.Log("Billing: purchase of " + sku + (paid ? " paid" : " not paid"));
		Later(() => ActionProductPurchased?.Invoke(Answer(sku, paid)));
	}

	public void Consume(string sku)
	{
		bool owned = Inventory.paid.Remove(sku);
		Debug.Log("Billing: consume " + sku);
		Later(() => ActionProductConsumed?.Invoke(Answer(sku, owned)));
	}

	// For a test's own call only: the store takes the payment for this product.
	public void SetPaid(string sku) { Inventory.paid.Add(sku); }

	static BillingResult Answer(string sku, bool success)
	{
		return new BillingResult { IsSuccess = success, Purchase = new BillingPurchase { SKU = sku } };
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnectionResult : Result
{
	public string code;
}

public class GooglePlayConnection : AndroidServiceStandIn
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	GPConnectionState state;

	public static GPConnectionState State { get { return Singleton<GooglePlayConnection>.Instance.state; } }

	public void Connect()
	{
		Debug.Log("Play Games: signing in");
		state = GPConnectionState.STATE_CONNECTING;
		Later(() =>
		{
			state = GPConnectionState.STATE_CONNECTED;
			// Sign-in always succeeds on the next frame with code SUCCESS; no account is chosen
			// and nothing can fail, as a real Play Games sign-in can.
			ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { IsSuccess = true, code = "SUCCESS" });
		});
	}
}

public class GooglePlayManager : MonoBehaviour
{
	public void ShowAchievementsUI() { Debug.Log("Play Games: achievements screen"); }
	public void ShowLeaderBoardsUI() { Debug.Log("Play Games: leaderboards screen"); }
	public void UnlockAchievement(string achievementName) { Debug.Log("Play Games: achievement unlocked " + achievementName); }
	public void SubmitScoreById(string leaderboardId, long score) { Debug.Log("Play Games: score " + score + " sent to " + leaderboardId); }
}

public class GP_SnapshotMeta
{
	public string Title;
	public string Description;
}

public class GP_Snapshot
{
	public GP_SnapshotMeta meta;
	public string data;
}

public class GP_SpanshotLoadResult
{
	public bool isSuccess;
	public string Message;
	public GP_Snapshot Snapshot;
}

public class GooglePlaySavedGamesManager : AndroidServiceStandIn
{
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult;

	public static GooglePlaySavedGamesManager Instance { get { return Singleton<GooglePlaySavedGamesManager>.Instance; } }

	public readonly List<GP_Snapshot> Snapshots = new List<GP_Snapshot>();

	public void CreateNewSnapshot(string name, string description, Texture2D coverImage, string data, long playedTime)
	{
		// The cover image and played time are ignored, and the snapshot stays in memory in
		// Snapshots; nothing is uploaded to Play Games.
		var snapshot = new GP_Snapshot { meta = new GP_SnapshotMeta { Title = name, Description = description }, data = data };
		Snapshots.Add(snapshot);
		Debug.Log("Saved games: snapshot " + name);
		Later(() => ActionGameSaveResult?.Invoke(new GP_SpanshotLoadResult { isSuccess = true, Message = "Saved " + name, Snapshot = snapshot }));
	}
}

public static class SA_StatusBar
{
	static string shown;

	public static string text
	{
		get { return shown; }
		set
		{
			shown = value;
			Debug.Log("Status bar: " + value);
		}
	}
}

public class AndroidDialog
{
	public static AndroidDialog Create(string title, string message)
	{
		Debug.Log("Dialog: " + title + ": " + message);
		return new AndroidDialog();
	}
}

public class GoogleMobileAdBanner { }

public class AndroidAdMobController : MonoBehaviour
{
	public void Init(string interstitialId) { Debug.Log("AdMob: init"); }
	public void LoadInterstitialAd() { Debug.Log("AdMob: no interstitial loaded"); }
	public void ShowInterstitialAd() { Debug.Log("AdMob: no interstitial ready"); }
	/// <summary>
	/// Ignores the unit ID, without a log line.
	/// </summary>
	public void SetRewardedVideoAdUnitID(string unitId) { }
	public void ShowRewardedVideo() { Debug.Log("AdMob: no rewarded video ready"); }
}
