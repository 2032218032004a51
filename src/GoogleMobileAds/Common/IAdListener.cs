/*
 * Callbacks that raise an ad's lifecycle events, from loading or failing to load through opening,
 * closing and leaving the app.
 */
namespace GoogleMobileAds.Common {
  internal interface IAdListener {
    void FireAdLoaded();

    void FireAdFailedToLoad(string message);

    void FireAdOpened();

    void FireAdClosing();

    void FireAdClosed();

    void FireAdLeftApplication();
  }
}
