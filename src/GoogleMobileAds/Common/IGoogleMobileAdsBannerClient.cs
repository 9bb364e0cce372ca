using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform side of a banner ad; CreateBannerView is expected before LoadAd, show, hide or
    /// destroy act on that view.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates an instance of a BannerView with the specified parameters.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad of AdRequest.
        void LoadAd(AdRequest request);

        // Shows the BannerView.
        void ShowBannerView();

        // Hides the BannerView.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
}
