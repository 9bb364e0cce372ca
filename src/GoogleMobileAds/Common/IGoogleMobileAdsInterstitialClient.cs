using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform side of an interstitial ad; IsLoaded tells whether ShowInterstitial has an ad ready
    /// to display.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates a new instance of the Interstitial class.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad for the Interstitial.
        void LoadAd(AdRequest request);

        // Checks if the interstitial ad is loaded.
        bool IsLoaded();

        // Displays an ad for the Interstitial.
        void ShowInterstitial();

        // Destroys an instance of a Interstitial class.
        void DestroyInterstitial();
    }
}
