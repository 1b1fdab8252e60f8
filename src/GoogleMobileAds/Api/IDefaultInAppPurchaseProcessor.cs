#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Handles purchases that have already completed. Unlike the custom processor, it gets an
    /// IInAppPurchaseResult and records no resolution type.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        // Process the completed purchase.
        //
        // Call <code>FinishPurchase</code> on the result object to allow the
        // player to purchase the item again.
        void ProcessCompletedInAppPurchase (IInAppPurchaseResult result);

        // Validates a purchase for test purchases made by Android Game Developers
        // https://developer.android.com/google/play/billing/billing_testing.html
        //
        // Returns false if the product is a test purchase and sku does not appear in the list
        // of test purchase SKUs included with the Google Mobile Ads Unity plugin.
        bool IsValidPurchase (string sku);

        /// <summary>
        /// Key for Android purchases, supplied by the implementing processor.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
