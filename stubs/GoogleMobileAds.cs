// Stand-in for the ad service (GoogleMobileAds.Api), which can't run here. No ad is fetched: an
// interstitial is loaded once it is asked for, and showing it prints a line with its unit id and
// uses it up, as a shown interstitial can't be shown again.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("Interstitial " + adUnitId + " shown");
            loaded = false;
        }
    }
}
