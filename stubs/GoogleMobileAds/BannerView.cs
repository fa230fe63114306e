/*
 * Stands in for the ads plug-in's banner view (that part of the plug-in is not in src/): it hands
 * its work to the ad network's stand-in client, which raises the events through AdEvents.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class BannerView : AdEvents
	{
		readonly IGoogleMobileAdsBannerClient client;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new AdNetworkClient(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Destroy() { client.DestroyBannerView(); }
	}
}
