namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Events passed from native ad code back to Unity, one per point in an ad's lifecycle.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Callback for native code when an ad is loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Callback for native code when an ad failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Callback for native code when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Callback for native code when an ad is in the process of closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Callback for native code when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Callback for native code when an ad triggered a leave application event.
        /// </summary>
        void FireAdLeftApplication();
    }
}
