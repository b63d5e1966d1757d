//
// Defines events for Ad Notifications
//
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds
{
    namespace Common
    {
        /// <summary>
        /// Callbacks a platform client raises to report ad lifecycle events.
        /// </summary>
        internal interface IAdListener
        {
            // Called when an ad is received and loaded into the View
            void FireAdLoaded();

            // Called when an Ad fails to load with the error message as the parameter
            void FireAdFailedToLoad(string message);

            // Called when Advertiser Opens a target
            void FireAdOpened();

            // Called when the Ad is closed (dismissed)
            void FireAdClosing();

            // Called when the Advertiser return to the app
            void FireAdClosed();

            // Called when advertiser application leaves the Client application
            void FireAdLeftApplication();

           
        }
    }
}
