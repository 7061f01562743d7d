namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// CreateBannerView must run before LoadAd, Show, Hide or Destroy. After DestroyBannerView
    /// releases the view, create a new one before making further calls. Load results arrive through
    /// OnAdLoaded or OnAdFailedToLoad rather than from LoadAd itself.
    /// </summary>
    internal interface IBannerClient
    {
        // Initialization Methods

        // Creates a BannerView with the specified position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Ad Lifecycle Methods

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Layout Methods

        // Shows the BannerView on the screen.
        void ShowBannerView();

        // Hides the BannerView from the screen.
        void HideBannerView();

        // Destroys the BannerView and releases references to it.
        void DestroyBannerView();

        // Events

        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user returned from the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;
    }
}
