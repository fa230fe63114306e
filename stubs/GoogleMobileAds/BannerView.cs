/*
 * Stands in for the ads plug-in's banner view (that part of the plug-in is not in src/): it hands
 * its work to the ad network's stand-in client and raises the client's events to the game.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class BannerView : IAdListener
	{
		readonly IGoogleMobileAdsBannerClient client;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new AdNetworkClient(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }

		void IAdListener.FireAdLoaded() { AdLoaded?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdFailedToLoad(string message) { AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message }); }
		void IAdListener.FireAdOpened() { AdOpened?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdClosing() { AdClosing?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdClosed() { AdClosed?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdLeftApplication() { AdLeftApplication?.Invoke(this, EventArgs.Empty); }
	}
}
