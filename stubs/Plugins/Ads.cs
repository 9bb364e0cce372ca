// Stand-in for the ad service's client (GoogleMobileAds.Api), which is not had here: each call prints one
// line and no ad is ever shown. Compiled beside src/GoogleMobileAds, whose files it uses.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Console.WriteLine($"BannerView {adUnitId}: LoadAd (no ad is shown)");
        public void Show() => Console.WriteLine($"BannerView {adUnitId}: Show");
        public void Hide() => Console.WriteLine($"BannerView {adUnitId}: Hide");
        public void Destroy() => Console.WriteLine($"BannerView {adUnitId}: Destroy");
    }
}
