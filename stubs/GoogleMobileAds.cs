// Stand-in for the types of Google's mobile ads plugin that the ad client interfaces name; nothing
// calls those interfaces, so the types are empty.
namespace GoogleMobileAds.Api {
	public class AdSize {}

	public class AdRequest {}
}
