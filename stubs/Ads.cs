// Stand-in for the ad services: only the members that AdsManager calls.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}

	public class AdSize { public static readonly AdSize Banner = new AdSize(); }

	public enum AdPosition { Top }

	// A request for an empty ad unit id fails.
	public class Ad
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

		/// <summary>
		/// Here loading is settled within the call by the id check alone; the real SDK loads
		/// asynchronously and reports failures later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (!loaded && OnAdFailedToLoad != null)
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = GetType().Name + " has no ad unit id" });
		}

		public bool IsLoaded() { return loaded; }

		public void Show() { Console.WriteLine(GetType().Name + " shown: " + adUnitId); }
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() { Console.WriteLine("Unity ad shown"); }
	}
}
