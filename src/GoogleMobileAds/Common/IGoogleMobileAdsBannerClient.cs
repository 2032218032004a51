/*
 * Platform banner operations: create a view for an ad unit with a size and screen position, then
 * load a request, show, hide or destroy it.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IGoogleMobileAdsBannerClient {
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }
}
