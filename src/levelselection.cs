/*
 * Drives the level select screen. The three level buttons record one selected level in isfirst,
 * issecond or isthird and swap which preview images are shown. Update drops the lock images once
 * the completion flags saved by guiScript are 1, and play starts a loading coroutine that fills a
 * bar and then loads scene 2, 3 or 4.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class levelselection : MonoBehaviour {

	public GameObject levelpanel;

	public AudioSource audio;
	public Image LLoadingBar;
	public GameObject  loading;
	public bool isfirst;
	public bool issecond;
	public bool isthird;
	public GameObject back;
	public GameObject next;
	public GameObject levelimage1;
	public GameObject levelimage2;
	public GameObject levelimage3;
	public GameObject levelimage4;
	public GameObject levelimage5;
	public GameObject levelimage6;
	public GameObject lockimage2;
	public GameObject lockimage3;
	public GameObject city;
	public GameObject snow;
	public GameObject desert;
	// Use this for initialization
	void Start () {
		AdsManager.Instance.ShowBannerAtTop();
		lockimage2.SetActive (true);
		lockimage3.SetActive (true);
		GetComponent<AudioSource> ().Play ();
		
		levelimage1.SetActive (true);
		levelimage2.SetActive (true);
		levelimage3.SetActive (true);
		levelimage4.SetActive (false);
		levelimage5.SetActive (false);
		levelimage6.SetActive (false);
		
		
		levelpanel.SetActive(true);
		isfirst = false;
		issecond = false;
		isthird = false;
		loading.SetActive (false);
		back.SetActive (true);
		next.SetActive (true);
	}
	public void pas()
	{
		// Stopping time also stalls LLevelCoroutine, whose WaitForSeconds runs on scaled time.
		Time.timeScale = 0;
	}
	public void bacck()
	{
		Application.LoadLevel (0);
	}
	public void play()
	{
		AdsManager.Instance.ShowInterstitial();
		// If nothing is selected, or the selected level is still locked, the click only shows the
		// interstitial and nothing else happens.
		if ((isfirst) || (issecond && PlayerPrefs.GetInt ("level1complete")==1) || (isthird && PlayerPrefs.GetInt ("level2complete")==1)) {
			levelpanel.SetActive (false);
			loading.SetActive (true);
			StartCoroutine (LLevelCoroutine ());
			back.SetActive (false);
			next.SetActive (false);
			city.SetActive(false);
			snow.SetActive(false);
			desert.SetActive(false);
		}

		
	}
	void Update(){
		
		// Locks are only hidden here, never shown again, so a flag set during this screen unlocks
		// on the next frame.
		if (PlayerPrefs.GetInt ("level1complete") == 1) {
			lockimage2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level2complete") == 1) {
			lockimage3.SetActive (false);
		}
	}
	public void level1()
	{
		// Selecting level n hides levelimage n and shows levelimage n+3, while the other two
		// levels show their plain images; level2 and level3 follow the same pattern.
		levelimage6.SetActive (false);
		levelimage5.SetActive (false);
		levelimage1.SetActive (false);
		levelimage4.SetActive (true);
		levelimage2.SetActive (true);
		levelimage3.SetActive (true);
		
		// Exactly one flag is true after any level button.
		isfirst = true;
		issecond = false;
		isthird = false;
		
	}
	public void level2()
	{
		
		levelimage6.SetActive (false);
		levelimage4.SetActive (false);
		levelimage2.SetActive (false);
		levelimage5.SetActive (true);
		levelimage1.SetActive (true);
		levelimage3.SetActive (true);
		
		isfirst = false;
		issecond = true;
		isthird = false;
	}
	public void level3()
	{
		levelimage5.SetActive (false);
		levelimage4.SetActive (false);
		levelimage3.SetActive (false);
		levelimage6.SetActive (true);
		levelimage1.SetActive (true);
		levelimage2.SetActive (true);
		isfirst = false;
		issecond = false;
		isthird = true;
	}

	IEnumerator LLevelCoroutine()
	{
		float j = 0;
		// j goes from 1 to 11, so the bar is set eleven times, one second apart, reaching 1 at j =
		// 10 before the last wait.
		while(j <= 10) {
			j++;
			LLoadingBar.fillAmount = j/10;
			yield return new WaitForSeconds(1);
		}
		if (isfirst) {
			
			Application.LoadLevel (2);
			
		} else if (issecond) {
			// play() starts this only once the previous level is complete.
			if(PlayerPrefs.GetInt ("level1complete")==1)
			{
				
				Application.LoadLevel (3);
			}
		}
		
		else if (isthird) {
			if(PlayerPrefs.GetInt ("level2complete")==1)
			{
				Application.LoadLevel (4);
				
			}
		}
		
		
		
	}
}
