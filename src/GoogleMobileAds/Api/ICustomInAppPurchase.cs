#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passed to ICustomInAppPurchaseProcessor, which reports the outcome through RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // Gets the product Id that was advertised.
        string ProductId { get; }

        // Reports in which the App resolved the purchase request.
        void RecordResolution (PurchaseResolutionType resolution);
    }
}
