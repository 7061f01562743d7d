namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Received for a completed purchase. Call FinishPurchase once the player has actually been
    /// given the item.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // Gets the product ID of the purchase.
        string ProductId { get; }

        // Triggers the finishing of the in-app purchase by the buying application.
        //
        // Typically, calling this method indicates that the player has obtained the purchased
        // item. The buying application may consume the purchase in the underlying store at
        // an undetermined time.
        void FinishPurchase();
    }
}
