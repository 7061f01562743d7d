namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    // An in-app purchase processor for custom in-app purchase ads.
    //
    // On Android, the ADMOB_ANDROID Scripting Define symbol must be set for an
    // ICustomInAppPurchaseProcessor implementation to be discovered. Otherwise,
    // an instance of this interface must supplied to BannerView.ProcessCustomInAppPurchaseClick
    // and InterstitialAd.ProcessCustomInAppPurchaseClick.
    public interface ICustomInAppPurchaseProcessor
    {
        // Triggered when a custom purchase ad triggers an in-app purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
