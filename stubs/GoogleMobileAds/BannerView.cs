// Stand-in for the Google Mobile Ads plugin: a banner with its size and place, working through a
// banner client that keeps the banner's state and prints each change. No ad service is asked.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
    }

    public class BannerView
    {
        private readonly IGoogleMobileAdsBannerClient _client = new BannerClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            _client.CreateBannerView(adUnitId, adSize, position);
        }

        /// <summary>
        /// LoadAd here marks the banner loaded at once and cannot fail, with no request sent. The
        /// plugin instead sends the request over the network and finishes loading later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            _client.LoadAd(request);
        }

        public void Show()
        {
            _client.ShowBannerView();
        }

        public void Hide()
        {
            _client.HideBannerView();
        }

        public void Destroy()
        {
            _client.DestroyBannerView();
        }
    }
}

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Keeps the banner's state and prints it at each change; Showing lists the banners shown now.
    /// </summary>
    public class BannerClient : IGoogleMobileAdsBannerClient
    {
        private static readonly List<BannerClient> _showing = new List<BannerClient>();
        private string _adUnitId;
        private string _place;
        private bool _loaded;

        public static IEnumerable<string> Showing
        {
            get { return _showing.ConvertAll(b => b.ToString()); }
        }

        public override string ToString()
        {
            return "banner " + _adUnitId + " at " + _place;
        }

        private void Print(string state)
        {
            Console.WriteLine("Ad " + this + ": " + state);
        }

        public void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position)
        {
            _adUnitId = adUnitId;
            _place = position + " (" + adSize.Width + "x" + adSize.Height + ")";
            Print("created");
        }

        public void LoadAd(Api.AdRequest request)
        {
            _loaded = true;
            Print("loaded");
        }

        public void ShowBannerView()
        {
            if (_loaded && !_showing.Contains(this))
            {
                _showing.Add(this);
                Print("shown");
            }
        }

        public void HideBannerView()
        {
            if (_showing.Remove(this))
            {
                Print("hidden");
            }
        }

        public void DestroyBannerView()
        {
            HideBannerView();
            _loaded = false;
            Print("destroyed");
        }
    }
}
