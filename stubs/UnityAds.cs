// Plain stand-in for Unity Ads (UnityEngine.Advertisements): an ad service, not rebuilt. No ad is ever ready or shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Initialize(string gameId, bool testMode) { Debug.Log("Unity Ads: init " + gameId + (testMode ? " in test mode" : "")); }
		public static bool IsReady() { return false; }
		public static void Show() { Debug.Log("Unity Ads: no ad ready"); }
		public static void Show(string placementId, ShowOptions options) { Show(); }
	}
}
