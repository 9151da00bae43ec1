using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface to finalize the purchase step on different platforms.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product identifier - i.e. SKU of the purchased object
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }
    }
}  // namespace GoogleMobileAds.Api
