/*
 * Runs the in-game HUD and wave progression from the score kept in PlayerPrefs. Update compares
 * "CurrentScore" with the "WavePoints" stage, switches the wave-point objects, revives enemy
 * arrays and resets the countdown fields waveStartTime, PausedTime and countDownSeconds. OnGUI
 * reads those fields to draw the remaining time, the score, the progress bar and the fire, scope
 * and pause controls. It also raises the static isGameOver flag when the countdown reaches zero.
 * The static isPause, isGameOver and progress fields are shared with other scripts. Awake must run
 * first, because it resets both PlayerPrefs keys and the first-wave start time.
 */
using UnityEngine;
public class GameGUI : MonoBehaviour
{
	public Texture2D cashBG, texCash, texScope, Pauselogo, timeBG;
	public Texture2D transparentBG, pauseDB, GameOverDB, texResume, texRestart, texMainMenu, texFire;

	private bool istexFire;
	/// <summary>
	/// Set by OnGUI when the rounded countdown reaches 0 and cleared by the game-over buttons;
	/// while true, Escape no longer toggles pause.
	/// </summary>
	public static bool isGameOver;

	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;

	// Wave4 contains all the enemy game object
	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;

	Rect rectFire;

	public GUISkin guiSkin;
	GunHanddle gunHanddle;	

	int loop =0;
	/// <summary>
	/// Length of the current wave in seconds: 50 for the first wave, then 60, 70, 70, 80 or 160 as
	/// Update advances.
	/// </summary>
	float countDownSeconds;
	//this is an integer to store the number displayed on the minutes part of the timer
	int displayMinutes;
	//this is an integer to store the number displayed on the seconds part of the timer
	float displaySeconds;
	float guiTime;
	float startTime;

	float restSeconds;
	float roundedRestSeconds;
	float roundedRestSecond;

	float waveStartTime;

	/// <summary>
	/// PausedTime collects the total paused duration of the current wave; OnGUI adds it back to the
	/// remaining time so pauses do not use up the countdown.
	/// </summary>
	float PauseStrt,PausedTime;
	public static int hitted;
	private int total;

	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;

    public static float progress;
    public static bool zoomin;
    /// <summary>
    /// Computed once when the component is created, as fractions of the screen size at that moment.
    /// </summary>
    private Vector2 pos = new Vector2(Screen.width *.78f, Screen.height*.035f);
    private Vector2 size = new Vector2(Screen.width *.2f, Screen.height*.05f);
    private bool unityadss;

   public  bool buttonDown = false;
   public static bool isPause = false;


   

    void Awake()
    {
        rectFire = new Rect(Screen.width - Screen.height * 0.237f, Screen.height - Screen.height * .9f, Screen.height * .216f, Screen.height * .216f);
        gunHanddle = GetComponent<GunHanddle>();
        // Starting a scene always restarts at the first wave with a score of 0, whatever was
        // stored before.
        PlayerPrefs.SetInt("WavePoints",1);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("CurrentScore",0);
        PlayerPrefs.Save();
        startTime = Time.time;
        countDownSeconds = 50f;
        // Any "Sound" value other than these two leaves AudioListener.pause unchanged.
        if(PlayerPrefs.GetString("Sound") == "enabled")
        {
            AudioListener.pause = false;
        }
        if(PlayerPrefs.GetString("Sound") == "muted")
        {
            AudioListener.pause = true;
        }
    }
	void Start()
	{
        unityadss = true;
        Debug.Log("----MYNAME!!!" +gameObject.name);
		loop=0;
		isPause = false;
        
        // With an 1080x1920 screen, GetFontSize(18) gives 1080/18 = 60.
        guiSkin.customStyles[2].fontSize = GetFontSize(18);
        countDownSeconds = 50f;
        progress = 0;

	}
	void Update()
	{
		// Time.timeScale is not changed here, so Time.time keeps running while paused. Example:
		// pausing at 40 s and resuming at 52 s adds 12 to PausedTime.
		if(Input.GetKeyUp ( KeyCode.Escape) && !isGameOver){
			isPause = !isPause;
			print (isPause);
			if(isPause){
				PauseStrt = Time.time;
			}
			if(!isPause){
				isPause = false;
				PausedTime = Time.time - PauseStrt + PausedTime;
			}
		}
		// Each block moves "WavePoints" up by one, so it runs once per scene. Because the blocks
		// are checked in order within one Update, a score already above several thresholds
		// advances several waves in the same frame. Example: a score of 25 at stage 1 runs this
		// block and the next one, ending at stage 3.
		if(PlayerPrefs.GetInt("CurrentScore")>5 && PlayerPrefs.GetInt("WavePoints")==1) 
		{
            progress = 0;
			// OnGUI's timer counts from waveStartTime; PausedTime is cleared because pauses from the
			// previous wave must not extend this one.
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 60f;
			wavePoint2.SetActive(true);
			wavePoint1.SetActive (false);
            PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
            PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("CurrentScore")>20 && PlayerPrefs.GetInt("WavePoints")==2)
		{
            progress = 0;
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 70f;
			wavePoint3.SetActive(true);
			wavePoint2.SetActive (false);
			wavePoint1.SetActive (false);
		    PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
            PlayerPrefs.Save();
		}
		// This is for wave4 set active only when our score is Greater than 40 and waveis 3
		if(PlayerPrefs.GetInt("CurrentScore")>40 && PlayerPrefs.GetInt("WavePoints")==3)
		{
            progress = 0;
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 70f;
			wavePoint1.SetActive(true);
			wavePoint2.SetActive(true);
			wavePoint3.SetActive(false);
			loop = 0;
			// Each enemy is reactivated, has "ResetHits" and "StartMove" sent to the components
			// found by those names, and gets its collider back.
			while (loop < enemyArrayWave4.Length)
			{
				enemyArrayWave4[loop].SetActive(true);
				enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave4[loop].GetComponent<Collider>().enabled = true;
				loop++;
				
			}
            PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
            PlayerPrefs.Save();
		}
		// This is for wave 5 set active only when our score is Greater than 65 and wave point is 4
		if(PlayerPrefs.GetInt("CurrentScore")>65 && PlayerPrefs.GetInt("WavePoints")==4)
		{
            progress = 0;
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 80f;
			wavePoint1.SetActive(true);
			wavePoint3.SetActive(true);
			wavePoint2.SetActive(false);
			loop = 0;
			while (loop < enemyArrayWave5.Length)
			{
				enemyArrayWave5[loop].SetActive(true);
				enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave5[loop].GetComponent<Collider>().enabled = true;
				loop++;
				
			}
            PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
            PlayerPrefs.Save();
		}
		// This is for wave 6 set active only when our score is Greater than 95 and wave point is 5
		if(PlayerPrefs.GetInt("CurrentScore")>95 && PlayerPrefs.GetInt("WavePoints")==5)
		{
            progress = 0;
			waveStartTime = Time.time;
			PausedTime = 0f;
			countDownSeconds = 160f;
			wavePoint1.SetActive(true);
			wavePoint2.SetActive(true);
			wavePoint3.SetActive(true);
			loop = 0;
			while (loop < enemyArrayWave6.Length)
			{
				enemyArrayWave6[loop].SetActive(true);
				enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave6[loop].GetComponent<Collider>().enabled = true;
				// In scene 2 the last enemy of this wave is switched off on every pass. Even
				// though its own pass turns it on first, it always ends inactive.
				if(Application.loadedLevel == 2){
					enemyArrayWave6[enemyArrayWave6.Length-1].SetActive(false);
				}
				loop++;
				
			}
            PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
            PlayerPrefs.Save();
		}
	}

	void OnGUI()
	{
        //draw the progress bar on top right corner of our screen
        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);
        // The fill width is scaled by progress clamped to 0..1, so 0.5 draws half the bar. Every
        // wave change resets progress to 0.
        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull);

        // The button sets pause directly and records its start time, without checking isGameOver.
        if (GUI.Button(new Rect(Screen.width * 0.930f, Screen.height * 0.110f, Screen.width * 0.050f, Screen.height * 0.600f), Pauselogo, guiSkin.customStyles[0]))
        {
            Time.timeScale = 1;
            isPause = true;
            PauseStrt = Time.time;
        }
		GUI.skin = guiSkin;
		GUI.DrawTexture (new Rect (Screen.width*.02f, Screen.height*.02f, Screen.width*.11f, Screen.height*.08f), cashBG);
		GUI.Label (new Rect (Screen.width*.038f, Screen.height*.035f, Screen.width*.08f, Screen.height*.05f), "$ " + PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[2]);
		GUI.DrawTexture (new Rect (Screen.width*.02f, Screen.height*.13f, Screen.width*.11f, Screen.height*.08f), cashBG);
		GUI.Label (new Rect (Screen.width*.038f, Screen.height*.12f, Screen.width*.12f, Screen.height*.1f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles[2]);

		if(!isPause && !isGameOver){
			if (GUI.Button (new Rect(Screen.width*.05f, Screen.height*.78f, Screen.width*.150f, Screen.height*.150f), texScope, guiSkin.customStyles[0])){
			}
			// RepeatButton returns true for as long as it is held, so Shoot is called on each GUI
			// pass during the hold.
			if (GUI.RepeatButton (new Rect(Screen.width*.85f, Screen.height*.78f, Screen.width*.150f, Screen.height*.150f), texFire, guiSkin.customStyles[0])) {
					gunHanddle.Shoot();
			}
		}

		if (isPause)
		{
			GUI.DrawTexture(new Rect(
				Screen.width*0,
				Screen.height*0,
				Screen.width*1,
				Screen.height*1), backGround);
			GUI.DrawTexture( new Rect (Screen.width*.25f, Screen.height*.29f, Screen.width*.5f, Screen.height*.55f), labelPause);
			if (GUI.Button(new Rect(
				(Screen.width*0.321f),
				(Screen.height*0.488f),
				(Screen.width*0.155f),
				(Screen.height*0.135f)),string.Empty, resumeB))
			{
				isPause = false;
				// Adds this pause's length to PausedTime, in the same way as the Escape path in
				// Update.
				PausedTime = Time.time - PauseStrt + PausedTime;
			}
			if (GUI.Button(new Rect(
				(Screen.width*0.425f),
				(Screen.height*0.65f),
				(Screen.width*0.155f),
				(Screen.height*0.135f)),string.Empty,restartB))
			{
				isPause = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(
				(Screen.width*0.525f),
				(Screen.height*0.488f),
				(Screen.width*0.155f),
				(Screen.height*0.135f)), string.Empty, mainMenuB))
			{
				isPause = false;
                // Adds the current score to the stored "TotalCash" before going to scene 1; the
                // game-over buttons do the same.
                PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("CurrentScore")+PlayerPrefs.GetInt("TotalCash"));
                PlayerPrefs.Save();
				Application.LoadLevel(1);
			}
		}
		if(isGameOver)
		{
			GUI.DrawTexture(new Rect(
				Screen.width*0,
				Screen.height*0,
				Screen.width*1,
				Screen.height*1), backGround);
			GUI.DrawTexture( new Rect (Screen.width*.25f, Screen.height*.29f, Screen.width*.5f, Screen.height*.55f), labelGameOver);
			if (GUI.Button(new Rect(
				(Screen.width*0.321f),
				(Screen.height*0.54f),
				(Screen.width*0.155f),
				(Screen.height*0.135f)),string.Empty,restartB))
			{
				isGameOver = false;
                PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("CurrentScore")+PlayerPrefs.GetInt("TotalCash"));
                PlayerPrefs.Save();
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(
				(Screen.width*0.525f),
				(Screen.height*0.54f),
				(Screen.width*0.155f),
				(Screen.height*0.135f)), string.Empty, mainMenuB))
			{
				isGameOver = false;
                PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("CurrentScore")+PlayerPrefs.GetInt("TotalCash"));
                PlayerPrefs.Save();
				Application.LoadLevel(0);
			}
			
		}
		// The first wave counts from startTime set in Awake; later waves count from waveStartTime.
		if(PlayerPrefs.GetInt("CurrentScore")<10 && PlayerPrefs.GetInt("WavePoints")==1)
        {
            // When neither condition holds, guiTime keeps its value from the previous call.
            guiTime = Time.time - startTime;
        }
        else if(PlayerPrefs.GetInt("CurrentScore")>5 && PlayerPrefs.GetInt("WavePoints")>1)
        {
            // Later waves measure from waveStartTime, which Update sets when it changes the stage.
            guiTime = Time.time - waveStartTime;
        }
		
		// Example: countDownSeconds 60, waveStartTime 100, Time.time 130 and PausedTime 5 give 60
		// - 30 + 5 = 35 seconds left.
		restSeconds = countDownSeconds - guiTime + PausedTime;
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		
		if(roundedRestSeconds >0 && !isPause)
		{
			// 70 seconds left gives 70 % 60 = 10 and 70 / 60 = 1, shown as "01:10". While paused
			// the display is not updated and stays frozen.
			displaySeconds = roundedRestSeconds%60;
			displayMinutes = (int)roundedRestSeconds/60;
		}
		else if(roundedRestSeconds==0 && !isPause)
		{
			// CeilToInt rounds any remainder in (-1, 0] to 0, which is the frame that ends the
			// game.
			isGameOver = true;
			displaySeconds = 0;
			displayMinutes =0;
            // unityadss is set true in Start, so the message prints only on the first frame the
            // timer hits zero.
            if (unityadss)
            {
                print("my ads is worjiun");
                unityadss = false;
            }
		}
	}

	int GetFontSize(int Ratio)
	{
		// Integer division, so any fractional part of the result is dropped.
		return Mathf.Min(Screen.width, Screen.height)/Ratio;
	}

    public void Zoom()
    {
        // Acts only near the wide field of view; it swaps the zIN and zOUT objects and passes the
        // request to gunHanddle.Zoom.
        if( Camera.main.fieldOfView > 59 )
        {
            zIN.SetActive(false);
            zOUT.SetActive(true);
            Debug.Log("Im Zoomin");
            gunHanddle.Zoom();

        }
    }
    public GameObject zIN;
    public GameObject zOUT;
    public void ZoomOut()
    {
        // The reverse of Zoom: it acts only below a field of view of 31, restores the zIN object
        // and calls the same gunHanddle.Zoom.
        if(Camera.main.fieldOfView <31 )
        {
            zIN.SetActive(true);
            zOUT.SetActive(false);
            Debug.Log("Im Zoomin");
            gunHanddle.Zoom();
        }
    }
    public Texture backGround, labelPause, labelGameOver;
    public GUIStyle restartB, resumeB, mainMenuB;
}
