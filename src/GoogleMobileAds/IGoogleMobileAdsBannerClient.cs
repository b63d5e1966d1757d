//
// Interface defines the Client-side interface for Google Mobile Ads
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds
{
    namespace Common
    {
        /// <summary>
        /// Platform-specific banner operations; CreateBannerView must run before the others.
        /// </summary>
        internal interface IGoogleMobileAdsBannerClient
        {
            // Client Methods
            void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
            void LoadAd(AdRequest request);
            void ShowBannerView();
            void HideBannerView();
            void DestroyBannerView();
        }
    }
}
