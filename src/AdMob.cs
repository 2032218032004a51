using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// On the object "Ad": requests and shows a banner when the scene starts; OnBannerClose closes it.
/// </summary>
public class AdMob : MonoBehaviour {

	public string adUnitId;
	private BannerView _bannerView;

	void Start () {
		_bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		_bannerView.LoadAd(new AdRequest());
		_bannerView.Show();
	}

	public void OnBannerClose () {
		if (_bannerView == null) {
			return;
		}
		_bannerView.Hide();
		_bannerView.Destroy();
		_bannerView = null;
	}
}
