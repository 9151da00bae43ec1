/*
 * Internal contract for a platform interstitial: create it by unit id, load a request, report
 * readiness through IsLoaded, show, destroy, and take an in-app purchase listener with an Android
 * public key.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}  // namespace GoogleMobileAds.Common
