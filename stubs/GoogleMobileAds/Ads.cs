// Stand-in for Google Mobile Ads: interstitials are requested and shown as the game asks, and kept so
// that the host and the tests can read it; no advert is ever loaded or shown.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        /// <summary>The ad units of the interstitials loaded and shown, in order.</summary>
        public static readonly List<string> Loaded = new List<string>(), Shown = new List<string>();

        readonly string adUnitId;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Loaded.Add(adUnitId); }

        public void Show() { Shown.Add(adUnitId); }
    }
}
