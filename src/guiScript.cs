/*
 * Runs one level's wave HUD. Update refreshes the kill counter, shows the enemy health panel while
 * AS_Bullet.isenemyhited is set, advances the waves through timer, and turns a health bar at or
 * below 0 into the failure screen. timer is a state machine keyed on wavenumber and the running
 * AS_Bullet.counter: one counter value makes every enemy in range attack, and a later one moves to
 * the next wave. The final wave saves a completion flag for build indexes 2 and 3 and shows the
 * success panel. Pause, resume, restart and the scene buttons drive Time.timeScale and the ad
 * calls.
 */
using UnityEngine;

using UnityEngine.UI;

public class guiScript : MonoBehaviour {
	/// <summary>
	/// Static kill count for the current wave, set back to 0 on each wave's first timer call and
	/// shown as enemiestokill/totatenemies.
	/// </summary>
	public static int enemiestokill;
	public int totatenemies;
	public Text total;
	public GameObject playerpause;
	public GameObject ps;
	public GameObject levelsucess;
	public GameObject levelfaileed;
	public GameObject enemiestext;
	public int i;
	public AudioSource audio;
	public GameObject enemey_wave2;
	public GameObject enemey_wave3;
	public GameObject enemey_wave4;
	public GameObject enemey_wave5;
	public GameObject enemey_wave6;
	public GameObject enemey_wave7;
	public GameObject enemey_wave8;
	public GameObject enemey_wave9;
	public GameObject enemey_wave10;
	public GameObject enemey_wave11;
	public GameObject enemey_wave12;
	public GameObject enemey_wave13;
	public GameObject enemey_wave14;
	public GameObject enemey_wave15;
	/// <summary>
	/// Set when a wave begins so its first timer call loads that wave's target and clears the kill
	/// count, then cleared.
	/// </summary>
	public bool reset;
	/// <summary>
	/// Set in Start to the latest instance of this component.
	/// </summary>
	public static guiScript instance;
	public Slider healthBar; 
	public GameObject enemyhealth;
	public int wavenumber;
	public Text textwave;
	public Text newleveltext;
	/// <summary>
	/// Lets the final completion block run once; it is cleared there.
	/// </summary>
	public bool textshow;
	/// <summary>
	/// Keeps the failure ads to one showing, since the failure check in Update repeats every frame.
	/// </summary>
	private bool isfailads = true;
	// Use this for initialization
	void Start () {
		AdsManager.Instance.HideBanner();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		totatenemies = 2;
		// textshow and reset start true so the final block can run once and wave 1 loads its
		// target on the first timer call.
		textshow = true;
		reset = true;
		isfailads = true;
		GetComponent<AudioSource> ().Play ();
		instance = this;

		// Time.timeScale is global and outlives a scene load, so it is reset here in case a pause
		// or a failure left it at 0.
		Time.timeScale = 1;
	
		// The static counter keeps its value across scene loads, so each level starts it from 0.
		AS_Bullet.counter = 0;
		wavenumber = 1;
		levelsucess.SetActive(false);
		levelfaileed.SetActive(false);
			
		ps.SetActive(false);
		playerpause.SetActive(true);
		enemiestext.SetActive(true);
		AdsManager.Instance.HideBanner();
	}
	/// <summary>
	/// Hides the HUD, shows the pause panel and freezes time; resume reverses each step.
	/// </summary>
	public void pause()
	{
		playerpause.SetActive(false);
		enemiestext.SetActive(false);
		ps.SetActive(true);
		// Stopping time also holds back pending Invoke calls such as ClearWaveText until resume.
		Time.timeScale = 0;
		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.ShowInterstitial ();
	}
	
	public void resume()
	{
		playerpause.SetActive(true);
		enemiestext.SetActive(true);
		ps.SetActive(false);
		Time.timeScale = 1;
		AdsManager.Instance.HideBanner();
	}
	public void restart()
	{
		// Static AS_Bullet fields would survive the reload, so they are cleared before this scene
		// is loaded again.
		AS_Bullet.isenemyhited = false;
		AS_Bullet.counter = 0;
		ps.SetActive (false);
		Time.timeScale=1;
		Application.LoadLevel (Application.loadedLevel);
		print ("i am working now");
	}

	/// <summary>
	/// home and next load build indexes 0 and 1; like restart, home resets timeScale first.
	/// </summary>
	public void home()
	{
		ps.SetActive (false);
		Time.timeScale = 1;
		Application.LoadLevel (0);
		
	}

	public void next()
	{
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Thresholds on AS_Bullet.counter are cumulative over the level: each wave ends once the
	/// counter has risen by that wave's totatenemies, so wave 1 ends at 2, wave 2 at 2 + 3 = 5,
	/// wave 3 at 9, and the last wave at 92 + 16 = 108. One above the previous wave's end (1, 3, 6,
	/// up to 93) sends every enemy in range to attack.
	/// </summary>
	public void timer()
	{
		if (wavenumber == 1) { 
		
			if (reset) {
				totatenemies = 2; 
				enemiestokill = 0;
				reset = false;
			}
			// At the counter's first step into this wave, every collider tagged enemy within the
			// sphere gets AttackEnemy set on its MyEnemy component.
			if (AS_Bullet.counter == 1) {
			
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true; 
					}
				}
			
			} else if (AS_Bullet.counter >= 2) {
			
				wavenumber = 2;
				textwave.text = "WAVE 2";
				// The banner stays for three seconds; ClearWaveText then empties it and switches
				// on enemey_wave2 if it is still off, while enemey_wave3 is switched on at once.
				Invoke ("ClearWaveText", 3);
				enemey_wave3.SetActive (true);
				reset = true; 
			}
		
		
		
		} else if (wavenumber == 2) {
			
			if (reset) {
				// Wave 2 target is 3, the gap between its start at 2 and its end at 5.
				totatenemies = 3; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 3) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 5) {
			

				wavenumber = 3;
				textwave.text = "WAVE 3";
				Invoke ("ClearWaveText", 3);
				enemey_wave4.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 3) {
			
			if (reset) {
				totatenemies = 4; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 6) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 9) {
			
			
				wavenumber = 4;
				textwave.text = "WAVE 4";
				Invoke ("ClearWaveText", 3);
				enemey_wave5.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 4) {
			
			if (reset) {
				totatenemies = 5; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 10) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 14) {
			
			
				wavenumber = 5;
				textwave.text = "WAVE 5";
				Invoke ("ClearWaveText", 3);
				enemey_wave6.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 5) {
			
			if (reset) {
				totatenemies = 6;
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 15) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 20) {
			
			
				wavenumber = 6;
				textwave.text = "wave 6";
				Invoke ("ClearWaveText", 3);
				enemey_wave7.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 6) {
			
			if (reset) {
				totatenemies = 7; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 21) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 27) {
			
			
				wavenumber = 7;
				textwave.text = "wave 7";
				Invoke ("ClearWaveText", 3);
				enemey_wave8.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 7) {
			
			if (reset) {
				// From wave 7 the per-wave target jumps to 11, the gap 38 - 27.
				totatenemies = 11;
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 28) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 38) {
			
			
				wavenumber = 8;
				textwave.text = "wave 8";
				Invoke ("ClearWaveText", 3);
				enemey_wave9.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 8) {
			
			if (reset) {
				totatenemies = 12; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 39) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 50) {
				
				
				wavenumber = 9;
				textwave.text = "wave 9";
				Invoke ("ClearWaveText", 3);
				enemey_wave10.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 9) {
			
			if (reset) {
				totatenemies = 13; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 51) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 63) {
				
				
				wavenumber = 10;
				textwave.text = "wave 10";
				Invoke ("ClearWaveText", 3);
				enemey_wave11.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 10) {
			
			if (reset) {
				totatenemies = 14; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 64) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 77) {
				
				wavenumber = 11;
				textwave.text = "wave 11";
				Invoke ("ClearWaveText", 3);
				enemey_wave12.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 11) {
			if (reset) {
				totatenemies = 15; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 78) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 1000);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
						
					}
				}
			} else if (AS_Bullet.counter == 92) {
				
				wavenumber = 12;
				textwave.text = "last wave";
				Invoke ("ClearWaveText", 3);
				enemey_wave13.SetActive (true);
				reset = true;
				
			}
			
			
			
		} else if (wavenumber == 12) {
			if (reset) {
				totatenemies = 16; 
				enemiestokill = 0;
				reset = false;
			}
			
			if (AS_Bullet.counter == 93) {
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 900);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders [i].GetComponent<Collider> ().gameObject.tag == "enemy") {
						hitColliders [i].GetComponent<Collider> ().gameObject.GetComponent<MyEnemy> ().AttackEnemy = true;
					}
				}
				
			} else if (AS_Bullet.counter == 108 && textshow) {
				newleveltext.text = "New Level Unlocked";
				Invoke("leveltxt",4);
				textshow = false;
				Invoke("missioncomplete",6);
				playerpause.SetActive(false);
				enemiestext.SetActive(false);
				// Build index 2 saves level1complete and 3 saves level2complete; levelselection
				// reads these keys to unlock its second and third levels.
				if(Application.loadedLevel == 2)
				{
					PlayerPrefs.SetInt("level1complete",1);
			   }
			   if(Application.loadedLevel == 3)
				{
					PlayerPrefs.SetInt("level2complete",1);
					
			   }
						
				
			}
		}
	}
	/// <summary>
	/// Invoked four seconds after the final threshold to clear the unlock text.
	/// </summary>
	void leveltxt()
	{
		newleveltext.text = "";
	}



	void ClearWaveText()
	{
		textwave.text = "";


		
		
		// Only the branch matching the current wavenumber can fire, switching on that wave's
		// object if timer has not already done so.
		if (!enemey_wave2.activeInHierarchy) {
			if (wavenumber == 2) {
				enemey_wave2.SetActive (true);
			}
		}
		if (!enemey_wave3.activeInHierarchy) {
			if (wavenumber == 3) {
				enemey_wave3.SetActive (true);
			}
		}
		if (!enemey_wave4.activeInHierarchy) {
			if (wavenumber == 4) {
				enemey_wave4.SetActive (true);
			}
		}
		if (!enemey_wave5.activeInHierarchy) {
			if (wavenumber == 5) {
				enemey_wave5.SetActive (true);
			}
		}
		if (!enemey_wave6.activeInHierarchy) {
			if (wavenumber == 6) {
				enemey_wave6.SetActive (true);
			}
		}
		if (!enemey_wave7.activeInHierarchy) {
			if (wavenumber == 7) {
				enemey_wave7.SetActive (true);
			}
		}
		if (!enemey_wave8.activeInHierarchy) {
			if (wavenumber == 8) {
				enemey_wave8.SetActive (true);
			}
		}
		if (!enemey_wave9.activeInHierarchy) {
			if (wavenumber == 9) {
				enemey_wave9.SetActive (true);
			}
		}
		if (!enemey_wave10.activeInHierarchy) {
			if (wavenumber == 10) {
				enemey_wave10.SetActive (true);
			}
		}
		if (!enemey_wave11.activeInHierarchy) {
			if (wavenumber == 11) {
				enemey_wave11.SetActive (true);
			}
		}
		if (!enemey_wave12.activeInHierarchy) {
			if (wavenumber == 12) {
				enemey_wave12.SetActive (true);
			}
		}
		if (!enemey_wave13.activeInHierarchy) {
			if (wavenumber == 13) {
				enemey_wave13.SetActive (true);
			}
		}
		if (!enemey_wave14.activeInHierarchy) {
			if (wavenumber == 14) {
				enemey_wave14.SetActive (true);
			}
		}
		if (!enemey_wave15.activeInHierarchy) {
			if (wavenumber == 15) {
				enemey_wave15.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Called by Invoke six seconds after the final threshold.
	/// </summary>
	public void missioncomplete()
	{
		levelsucess.SetActive(true);
		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.ShowInterstitial ();
	}
	void Update () 
	{
		

		// With enemiestokill at 2 during wave 2 this shows 2/3.
		total.text = ""+ enemiestokill + "/" + totatenemies;
		if (AS_Bullet.isenemyhited == true) {
			enemyhealth.SetActive(true);
		} else if (AS_Bullet.isenemyhited == false) {
			enemyhealth.SetActive(false);
		}
		
		// timer runs every frame, even after a failure, since a timeScale of 0 does not stop
		// Update.
		timer (); 
		// At zero health time stops, the failure panel stays on and ads show once through
		// isfailads.
		if (healthBar.value <= 0) {
			playerpause.SetActive(false);
			Time.timeScale=0;
			levelfaileed.SetActive(true);//using in health
			
			if (isfailads) {
				AdsManager.Instance.ShowBannerAtTop();
				AdsManager.Instance.ShowInterstitial ();
				isfailads = false;
			}
		}
	}
}
