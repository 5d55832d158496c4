// Stand-in of the Google Mobile Ads SDK's banner and interstitial: no ad network is reachable, so
// every load fills with a blank ad, and each call writes out what it did.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;

        // Every load fills, so a failure is never raised.
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad { add { } remove { } }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Log("loaded, " + request);
        }

        public void Show()
        {
            Log("shown");
        }

        public void Destroy()
        {
            Log("destroyed");
        }

        void Log(string what)
        {
            Console.WriteLine("Banner " + adUnitId + " (" + adSize + ", " + position + "): " + what);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad { add { } remove { } }

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Log("loaded, " + request);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // Nobody is there to dismiss the ad, so it closes straight after it opens.
        public void Show()
        {
            Log("shown");
            AdOpened?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            Log("destroyed");
        }

        void Log(string what)
        {
            Console.WriteLine("Interstitial " + adUnitId + ": " + what);
        }
    }
}
