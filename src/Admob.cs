/*
 * Loads Google Mobile Ads banner and interstitial ads from one MonoBehaviour that keeps itself as
 * a static singleton. Awake discards duplicate copies, then requests a smart banner and an
 * interstitial, both tagged as child-directed. ShowInterstitial falls back to Unity Ads when no
 * interstitial is loaded. Failure and close events come back through handlers registered before
 * each LoadAd call, and a banner failure mentioning fill triggers one retry at the standard banner
 * size.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
using System.Globalization;

public class Admob : MonoBehaviour {

    private BannerView bannerView;
    private InterstitialAd interstitial;

    /// <summary>
    /// Set to false in Awake when the current local date is earlier than the parsed fixed date.
    /// </summary>
    private static bool maxFr = true;
    private static Admob instance;
    private static bool family = false;

    public string bannerAdID = string.Empty;
    public string interstitialAdID = string.Empty;

    /// <summary>
    /// Allows only one banner retry: it is cleared on the first fill failure, so any later failure
    /// is only logged.
    /// </summary>
    private bool firstTimeBannerAdLoadFailed = true;

    void Start()
    {
        Debug.Log("start ");
    }


    void Awake()
    {

        // A second copy destroys its whole GameObject and returns before any ad request, so only
        // the first instance loads ads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;

        RequestBanner(AdSize.SmartBanner);
        RequestInterstitial();
        Debug.Log("awake ");

        // Invariant culture fixes the month/day order regardless of the device locale.
        DateTime expDate = DateTime.Parse("01/19/2016", CultureInfo.InvariantCulture);
        

        DateTime now = DateTime.Now;

        if (expDate.Date > now.Date)
        {
            maxFr = false;
        }
    }

    void Update()
    {

    }


    private void RequestBanner(AdSize adSize)
    {
        this.bannerView = new BannerView(bannerAdID, adSize, AdPosition.Top);

        AdRequest request;
        // Both branches tag the request as child-directed; the family branch also adds the
        // families extra.
        if (family)
        {
            request = new AdRequest.Builder()
                .AddExtra("is_designed_for_families", "true")
                    .TagForChildDirectedTreatment(true)
                .Build();
        }
        else
        {
            request = new AdRequest.Builder()
                    .TagForChildDirectedTreatment(true)
                .Build();
        }

        // The handler is subscribed before LoadAd so a load failure reaches it.
        this.bannerView.AdFailedToLoad += this.BannerAdLoadFailed;
        this.bannerView.LoadAd(request);
    }
    public void RequestInterstitial()
    {
        this.interstitial = new InterstitialAd(interstitialAdID);

        AdRequest request;
        if (family)
        {
            request = new AdRequest.Builder()
              .AddExtra("is_designed_for_families", "true")
                      .TagForChildDirectedTreatment(true)
              .Build();
        }
        else
        {
            request = new AdRequest.Builder()
                  .TagForChildDirectedTreatment(true)
              .Build();
        }

        this.interstitial.AdClosed += this.InterstitialAdClosed;
        this.interstitial.AdOpened += this.InterstitialAdOpen;
        this.interstitial.AdFailedToLoad += this.InterstitialAdLoadFailed;

        this.interstitial.LoadAd(request);
    }


    public void ShowInterstitial()
    {

        // A loaded interstitial is shown first, then a ready Unity Ads ad; if neither is
        // available, the unloaded interstitial is destroyed.
        if (interstitial != null)
        {

            if (this.interstitial.IsLoaded())
            {
                this.interstitial.Show();
            }
            else
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else
                {
                    this.interstitial.Destroy();
                }
            }
        }
        else
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
        }
    }

    public void ShowBanner()
    {
        this.bannerView.Show();
    }

    public void BannerAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("BannerAdLoadFailed event received." + args.Message);
        // Matches a message containing "fill" in any letter case; e.g. a SmartBanner failure
        // reading "No fill" destroys that view and requests AdSize.Banner once.
        if (firstTimeBannerAdLoadFailed && args.Message != null && args.Message.ToLower().Contains("fill") == true)
        {
            firstTimeBannerAdLoadFailed = false;
            this.bannerView.Destroy();
            this.RequestBanner(AdSize.Banner);
        }
    }


    public void InterstitialAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("InterstitialAdClosed event received.");
        // No new interstitial is requested here, so RequestInterstitial must run again before
        // ShowInterstitial can show another Google ad.
        this.interstitial.Destroy();
    }

    public void InterstitialAdOpen(object sender, EventArgs args)
    {
        MonoBehaviour.print("InterstitialAdOpen event received.");
    }

    public void InterstitialAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("InterstitialAdLoadFailed event received." + args.Message);
    }

    /// <summary>
    /// Null until an Admob component has run Awake.
    /// </summary>
    public static Admob Instance
    {
        get
        {
            return instance;
        }
    }

}
