using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// One in every scene: the menus and HUDs ask it for the banner and the interstitials.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;

	void Awake () {
		Instance = this;
	}

	public void ShowBannerAtTop () {
		Advertisement.Banner.SetPosition (BannerPosition.TOP_CENTER);
		Advertisement.Banner.Show ("banner");
	}

	public void HideBanner () {
		Advertisement.Banner.Hide ();
	}

	public void ShowInterstitial () {
		Advertisement.Show ("video");
	}
}
