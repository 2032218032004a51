namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Encapsulates purchase object returned from <see cref="IInAppPurchaseHandler" />
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Call FinishPurchase() to complete purchase operation.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Returns the Purchase Product Identifier
        /// </summary>
        string ProductId
        {
            get;
        }
    }
}
