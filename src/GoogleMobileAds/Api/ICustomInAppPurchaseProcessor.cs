#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implemented by the app to resolve purchases itself. The outcome is reported on the purchase
    /// object, not returned.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
#region Custom InAppPurchase

        // Processes the provided purchase result.
        //
        // Call <code>RecordResolution</code> on the purchase object to report the result.
        // Call <code>FinishPurchase</code> to allow buyers to purchase this item again.
        void ProcessInAppPurchase (ICustomInAppPurchase purchase);
#endregion
    }
}
