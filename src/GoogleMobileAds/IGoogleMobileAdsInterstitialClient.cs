//
// Defines the interface for the Interstitial class
//

using GoogleMobileAds.Api;
using UnityEngine;


namespace GoogleMobileAds
{
    namespace Common
    {
        /// <summary>
        /// Declares the operations an interstitial ad client exposes: creation for one ad unit id,
        /// loading from an AdRequest, a loaded check, showing and destruction.
        /// </summary>
        internal interface IGoogleMobileAdsInterstitialClient
        {
            void CreateInterstitialAd(string adUnitId);
            void LoadAd(AdRequest request);
            bool IsLoaded();
            void ShowInterstitial();
            void DestroyInterstitial();
        }
    }
}
