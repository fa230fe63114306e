/*
 * Creates a banner ad at the top of the screen when the scene starts and loads one ad request into
 * it. The banner is shown once, on the first Update. All banner events go to handlers that only
 * print what happened. The interstitial handlers follow the same print-only pattern.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class BannerAdMob : MonoBehaviour {

	public BannerView bannerView;
	private InterstitialAd interstitial;
	
	/// <summary>
	/// Starts at 0 and becomes 1 after the banner is shown, so Show runs on one frame only.
	/// </summary>
	int showbanner;
	
	void Start () {
		showbanner = 0;
		RequestBanner ();
		
	}
	void Update () {
		
		if( showbanner == 0) {
			
			// Update runs after Start, so bannerView has already been created by RequestBanner.
			bannerView.Show();
			showbanner = 1;

		}
		


	}

	void OnDestroy () {
		// The banner is native and outlives the scene unless it is destroyed with it.
		bannerView.Destroy();
	}
	
	private void RequestBanner() {
		
			string adUnitId = "YOUR_AD_UNIT_ID";


		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		// The handlers are attached before LoadAd, so the loaded or failed event for this request
		// is not missed.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
		
		

		
	}
	private AdRequest createAdRequest() {
		// Builds a request with no extra targeting or options.
		return new AdRequest.Builder()
			.Build();
	}
	
	private void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// args.Message carries the failure reason reported by the ads SDK.
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	/// <summary>
	/// Like the banner handlers, this one only prints the reason it receives.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
