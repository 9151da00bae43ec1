/*
 * Callbacks that raise ad lifecycle events: loaded, load failure with a message, opened, closing,
 * closed and left application.
 */
namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}  // namespace GoogleMobileAds.Common
