/*
 * Internal callbacks for checking a purchase by SKU and reporting a finished purchase, mirroring
 * IInAppPurchaseHandler's IsValidPurchase and OnInAppPurchaseFinished.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}  // namespace GoogleMobileAds.Common
