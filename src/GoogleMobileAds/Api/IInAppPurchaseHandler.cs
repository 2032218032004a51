namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for In-App Purchase Billing.
    /// </summary>
    /// <see>https://developer.android.com/guide/google/play/billing/index.html</see>
    /// <see cref="GoogleMobileAds.Api.IInAppPurchaseResult"/>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Handler for IAP Billing plugin to pass result of IsPurchaseValid()
        /// </summary>
        /// <param name="result">Purchase result.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Return true if sku is valid, otherwise return false.
        /// </summary>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Your android public key for verifying purchase receipt.
        /// </summary>
        string AndroidPublicKey
        {
            get;
        }
    }
}
