namespace GoogleMobileAds.Api
{
    /// <summary>
    /// IsValidPurchase runs first for each SKU. Returning false cancels the purchase, so
    /// ProcessCompletedInAppPurchase is reached only for accepted ones.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        // Gets the Android public key used for client-side purchase validation.
        string AndroidPublicKey { get; }

        // Triggered when a purchase has been completed.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Triggered to validate a purchase before it is processed.
        //
        // Return true when the SKU is valid and the purchase process should continue.
        // Return false to ignore the purchase, canceling the in-app purchase request.
        bool IsValidPurchase(string sku);
    }
}
