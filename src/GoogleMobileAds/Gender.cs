//
// Defines an Enum for gender
//
using UnityEngine;
namespace GoogleMobileAds
{
    namespace Api
    {
        /// <summary>
        /// Optional user gender for ad targeting.
        /// </summary>
        public enum Gender
        {
            /// <summary>
            /// Default value when gender is not given.
            /// </summary>
            Unknown,            // To enable differentiation
            Male,               // Male
            Female              // Female
        }
    }
}
