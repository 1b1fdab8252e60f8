/*
 * Outcomes an app reports through RecordResolution on a custom purchase.
 */
#region


#endregion

namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
