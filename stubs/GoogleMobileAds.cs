// Stand-in for Google Mobile Ads (AdMob, GoogleMobileAds.Api), whose ad service is not reached here: no ad is fetched,
// and what a user would see prints as a line with the ad unit id.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public enum AdSize { SmartBanner }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine($"AdMob banner {adUnitId} loaded: {size} at {position}");

        public void Show() => Console.WriteLine($"AdMob banner {adUnitId} shown");

        public void Hide() => Console.WriteLine($"AdMob banner {adUnitId} hidden");

        public void Destroy() => Console.WriteLine($"AdMob banner {adUnitId} destroyed");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        // AdMob refuses an empty ad unit id.
        public void LoadAd(AdRequest request)
        {
            // Loading finishes at once here. In the AdMob plugin it finishes later and is reported
            // by an event.
            loaded = !string.IsNullOrEmpty(adUnitId);
            Console.WriteLine(loaded ? $"AdMob interstitial {adUnitId} loaded" : "AdMob interstitial: no ad unit id, nothing loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded) Console.WriteLine($"AdMob interstitial {adUnitId} shown");
            loaded = false;
        }
    }
}
