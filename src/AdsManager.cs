/*
 * Registers itself as the static instance on Awake and starts loading a top banner and an
 * interstitial with the ids set beforehand, logging any load failure. Later calls show the banner,
 * the interstitial only if it loaded, or a Unity ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {
	public static AdsManager instance;
	public string bannerId;
	public string interstitialId;
	BannerView bannerView;
	InterstitialAd interstitial;

	void Awake(){
		instance = this;
		bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Top);
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.LoadAd(new AdRequest.Builder().Build());
		interstitial = new InterstitialAd(interstitialId);
		interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowBanner(){
		bannerView.Show();
	}

	public void ShowAd(){
		if(interstitial.IsLoaded()){
			interstitial.Show();
		}
	}

	public void ShowUnityAd(){
		Advertisement.Show();
	}

	void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		Debug.Log("Ad failed to load: " + args.Message);
	}
}
