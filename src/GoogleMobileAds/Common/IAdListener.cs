namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface defines methods implemented by the Ad Mob SDK wrapper,
    /// to communicate between the native and cross platform code.
    /// </summary>
    internal interface IAdListener
    {
        // Called when an ad is received and loaded successfully.
        void FireAdLoaded();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        // Called if the AdView is opened.
        void FireAdOpened();

        // Called when an ad is about to be closed.
        void FireAdClosing();

        // Called if the AdView is closed.
        void FireAdClosed();

        // Called when the application is about to be backgrounded due to ad activity
        // such as a web view or map canvas.
        void FireAdLeftApplication();
    }
}
