// Stand-in for the ad service (UnityEngine.Advertisements): it loads and shows no ad; it records whether
// the banner is shown and where, and how many interstitials were asked for.
namespace UnityEngine.Advertisements {
	public enum BannerPosition { TOP_CENTER, BOTTOM_CENTER }

	public static class Advertisement {
		public static int interstitials;

		public static void Show (string placementId) => interstitials++;

		public static class Banner {
			public static bool shown;
			public static BannerPosition position;
			public static void SetPosition (BannerPosition bannerPosition) => position = bannerPosition;
			public static void Show (string placementId) => shown = true;
			public static void Hide () => shown = false;
		}
	}
}
