namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using UnityEngine;


    /// <summary>
    /// Protocol used for the Google Mobile Ads Unity plugin to listen on events fired by the
    /// client in response to ad network actions.
    /// </summary>
    interface IAdListener
    {

        /// <summary>
        /// Called when an ad request has successfully loaded
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load
        /// </summary>
        /// <param name='message'>
        /// Message.
        /// </param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad open an overlay that covers the screen
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad is closed
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user will leave the application as a result of an ad interaction
        /// </summary>
        void FireAdLeftApplication();
    }

    /// <summary>
    /// Protocol an implementing library must adhere to in order to support
    /// Google Mobile Ads Unity plugin banner ad views.
    /// </summary>
    interface IGoogleMobileAdsBannerClient
    {

        /// <summary>
        /// Create a banner view for a given ad unit ID, size, and position
        /// </summary>
        /// <param name="adUnitId">Ad Unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Asynchronously load an ad using the supplied AdRequest
        /// </summary>
        /// <param name='request'>Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// Protocol an implementing library must adhere to in order to support
    /// Google Mobile Ads Unity plugin interstitial ads.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {

        /// <summary>
        /// Creates an interstitial ad instance
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Asynchronously load an ad using the supplied Ad Request
        /// </summary>
        /// <param name='request'>Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks the ready state of an interstital ad
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad on the main thread
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad instance
        /// </summary>
        void DestroyInterstitial();
    }
}
