using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class InterstitialAdMob : MonoBehaviour
{ 
	private BannerView bannerView;
	private InterstitialAd interstitial;
	int showinterstitial;
	// Use this for initialization
	void Start()
	{
		showinterstitial = 0;
		RequestInterstitial();
	}
	void Update()
	{
		if(showinterstitial == 0){
			ShowInterstitial();
		}
	}
	
	// Creates an interstitial and starts loading it.
	void RequestInterstitial()
	{
		string unitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		interstitial = new InterstitialAd(unitId);
		
		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closing.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad is closed.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		AdRequest request = createAdRequest();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	private AdRequest createAdRequest() {
		return new AdRequest.Builder ().Build ();
	}

	void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			showinterstitial = 1;
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
