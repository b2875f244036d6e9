/*
 * Runs the main menu: it starts music and the top banner and keeps the screen awake. While Escape
 * is held it swaps the main panel for a quit panel, which quits or returns; play loads build index
 * 1 and the other buttons open external pages.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class liveMenu : MonoBehaviour {

	public GameObject mainmenu;
	public GameObject quitmenu;
	AudioSource audio;
	void Start () {

		AdsManager.Instance.ShowBannerAtTop();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GetComponent<AudioSource>().Play();
		quitmenu.SetActive (false);
	}
	
	void Update () {

		if (Input.GetKey (KeyCode.Escape)) {
			quitmenu.SetActive(true);
			mainmenu.SetActive(false);
		}
	}
	public void play()
	{
		Application.LoadLevel (1);
	
	}
	public void share()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.cylaza.angrysnipershooter&hl=en");
	}
	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.cylaza.angrysnipershooter&hl=en");
	}
	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Cylaza&hl=en");
	}
	public void yes()
	{
		Application.Quit();
	}
	public void no()
	{
		mainmenu.SetActive(true);
		quitmenu.SetActive(false);
	}
}
