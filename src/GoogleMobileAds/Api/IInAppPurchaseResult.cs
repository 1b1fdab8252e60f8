#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Until FinishPurchase is called, the same product cannot be bought again.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // The product id of the item purchased.
        string ProductId { get; }

        // Once the purchase is finished, the user can buy the product again.
        void FinishPurchase ();
    }
}
