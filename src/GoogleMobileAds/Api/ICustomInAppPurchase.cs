namespace GoogleMobileAds.Api
{
    // Represents an in-app purchase that has been triggered by a creative.
    public interface ICustomInAppPurchase
    {
        // Gets the product ID of this purchase.
        string ProductId { get; }

        // Records the resolution of the in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
