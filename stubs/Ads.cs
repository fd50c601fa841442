// Stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements) and Google AdMob
// (GoogleMobileAds.Api). No ad is fetched or shown; each says on standard error what it would show.
// A rewarded video always reports that it was watched to the end.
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
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }

		public static void Show(string placementId, ShowOptions showOptions) {
			Console.Error.WriteLine("[ads] video " + placementId);
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public AdSize(int width, int height) { }
	}

	public enum AdPosition { Top }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() {
			loaded = false;
			Console.Error.WriteLine("[ads] interstitial " + adUnitId);
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { }
		public void Show() { Console.Error.WriteLine("[ads] banner " + adUnitId); }
		public void Destroy() { Console.Error.WriteLine("[ads] banner removed " + adUnitId); }
	}
}
