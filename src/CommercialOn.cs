/*
 * Loads and shows a Google Mobile Ads interstitial unless the stored "NoCommercial" preference is
 * nonzero. Start reads that flag once and preloads an ad, and ShowFullscreen shows the held ad and
 * then requests a replacement.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;




public class CommercialOn : MonoBehaviour
{
    /// <summary>
    /// 0 enables ads and any other value blocks both loading and showing. It is read only in Start,
    /// so a later change to the preference has no effect until Start runs again.
    /// </summary>
    int NoCommercial;
    /// <summary>
    /// Static, so every CommercialOn shares it, and a request from one instance replaces the ad
    /// that another holds.
    /// </summary>
    public static GoogleMobileAds.Api.InterstitialAd FullScreenVideointerstitial;

    void Start()
    {
       
        NoCommercial = ObscuredPrefs.GetInt("NoCommercial");
       
		if (NoCommercial==0){
			RequestFullscreen();
		}
    }

	   public void ShowFullscreen()
    {
        if (NoCommercial == 0){
			if (FullScreenVideointerstitial!=null){
		     FullScreenVideointerstitial.Show();
		     // An interstitial shows once: the next one is loaded for the next call.
		     RequestFullscreen();
			}
				else{
					RequestFullscreen();
					FullScreenVideointerstitial.Show();
		             }
        }
    }

    public void RequestFullscreen() // запрос видеорекламы
    {
        if (NoCommercial == 0)
        {
            string adUnitId = "YOUR_AD_UNIT_ID";
						
            // Each call builds a new interstitial and overwrites the shared reference to the
            // previous one.
            FullScreenVideointerstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
            FullScreenVideointerstitial.LoadAd(request);
        }
    }



}
