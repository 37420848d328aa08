namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Callbacks that the platform ad code uses to raise ad lifecycle events.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoked when ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoked when a banner ad has failed to load.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoked when ad has opened expending the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Invoked before ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Invoked when ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoked when ad has expending the screen
        /// and user will be or has left the application.
        /// For example, if the user has clicked on a link that
        /// opens Play Store, this method will be invoked.
        /// </summary>
        void FireAdLeftApplication();
    }
}
