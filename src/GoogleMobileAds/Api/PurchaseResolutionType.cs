namespace GoogleMobileAds.Api
{
    // Represents the resolution of an in-app purchase.
    public enum PurchaseResolutionType
    {
        // The in-app purchase product could not be purchased.
        Failure,

        // The in-app purchase has completed successfully.
        Success,

        // The player has cancelled the in-app purchase.
        Cancelled,

        // The player has attempted to purchase an invalid product.
        InvalidProduct,
    }
}
