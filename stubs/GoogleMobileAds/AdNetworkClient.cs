/*
 * Stands in for the ad network, which is not here: a client for the plug-in's banner and
 * interstitial interfaces that loads at once with no network, shows by marking the ad shown and
 * writing a line, and tells its listener each time; destroying a banner also writes a line.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		bool loaded;

		internal bool Shown { get; private set; }

		public AdNetworkClient(IAdListener listener) { this.listener = listener; }

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			Debug.Log("Ad network stand-in: banner " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at " + position);
		}

		public void CreateInterstitialAd(string adUnitId) { Debug.Log("Ad network stand-in: interstitial " + adUnitId); }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			listener.FireAdLoaded();
		}

		public bool IsLoaded() { return loaded; }
		public void ShowBannerView() { Show(); }
		public void ShowInterstitial() { Show(); }
		public void HideBannerView() { Shown = false; }
		public void DestroyBannerView()
		{
			loaded = Shown = false;
			Debug.Log("Ad network stand-in: banner destroyed");
		}
		public void DestroyInterstitial() { loaded = Shown = false; }

		void Show()
		{
			Shown = true;
			Debug.Log("Ad network stand-in: ad shown");
			listener.FireAdOpened();
		}
	}
}
