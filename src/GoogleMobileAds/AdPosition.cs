using UnityEngine;
namespace GoogleMobileAds
{
		namespace Api
		{
				/// <summary>
				/// Screen anchor where a banner ad is placed.
				/// </summary>
				public enum AdPosition
				{
						Top,				// Ad will display top of screen
						Bottom,				// Ad will display bottom of screen
						TopLeft,			// Ad will display top left of screen
						TopRight,			// Ad will display top right of screen
						BottomLeft,			// Ad will display bottom left of screen
						BottomRight,		// Ad will display bottom right of screen
				}
		}
}
