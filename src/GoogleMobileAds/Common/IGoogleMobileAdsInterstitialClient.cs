namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Per-platform interstitial operations; IsLoaded should be true before ShowInterstitial is
    /// called.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an instance of a Google Mobile Ads interstitial.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Returns true when an ad is loaded and is ready to show.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Displays an interstitial that has been set up to load an ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Removes an interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
