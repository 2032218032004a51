/*
 * Callbacks that pass on a finished purchase result and ask whether a SKU is a valid purchase.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IInAppPurchaseListener {
    void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

    bool FireIsValidPurchase(string sku);
  }
}
