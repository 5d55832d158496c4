using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Per-platform banner operations; CreateBannerView must run before the others act on a banner.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates an instance of a Google Mobile Ads banner.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays a banner view that has been set up to load an ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides a banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Removes a banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
