using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The handler from In-App Purchase Interstitial Ads to do verification and purchase processing.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Entry point for the purchase logic, called for a purchase that passed IsValidPurchase(string sku).
        /// </summary>
        /// <param name="result">Result.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks whether a purchase is valid.
        /// </summary>
        /// <returns>Whether the purchase is valid.</returns>
        /// <param name="sku">SKU.</param>
        bool IsValidPurchase(string sku);
    }
}  // namespace GoogleMobileAds.Api
