/*
 * Platform interstitial operations: create one for an ad unit, load a request, query IsLoaded,
 * show or destroy it, and register an in-app purchase listener together with an Android public
 * key.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IGoogleMobileAdsInterstitialClient {
    void CreateInterstitialAd(string adUnitId);

    void LoadAd(AdRequest request);

    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();

    void SetInAppPurchaseParams(IInAppPurchaseListener listener,
                                string androidPublicKey);
  }
}
