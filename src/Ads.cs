/*
 * Initializes the Mobile Ads SDK on start and preloads one interstitial. ShowAds displays it only
 * when the saved "Ads" value is nonzero, the ad has loaded and a one-in-four roll succeeds, then
 * loads the next one.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class Ads : UnityEngine.MonoBehaviour
{
    
    InterstitialAd interstitial;

    public void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        RequestInterstitial();
    }

    private void RequestInterstitial()
    {

        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }
    
    public void ShowAds()
    {
        if (PlayerPrefs.GetInt("Ads") != 0)
        {
            // Integer Range excludes its upper bound, so it returns 0 to 3 and this check passes
            // on one call in four.
            if (UnityEngine.Random.Range(0,4)==0 && interstitial.IsLoaded())
            {


                interstitial.Show();
                RequestInterstitial();
            }
        }
    }
}
