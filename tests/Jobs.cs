/*
 * Drives the game end to end through text commands. Each test writes a preferences file and starts
 * a scene, then feeds waits, taps, clicks, keys, drags and touches to Player.Run. It then checks
 * scene objects, UI component values, ad and application counters, or the text returned by "show".
 * Every test begins with Start, so saved preferences and the scene are reset before any command
 * runs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The jobs of the game, driven through the player's commands.</summary>
public class Jobs {
	/// <summary>
	/// PauseButton opens the pause menu, and Resume and MainMenu then pick its entries, as the
	/// timer test relies on.
	/// </summary>
	const string Fire = "tap 1184 615", PauseButton = "tap 1222 300", Resume = "tap 510 400", MainMenu = "tap 770 400";

	/// <summary>
	/// Registers the scenes once, before any test's Start asks for one by name.
	/// </summary>
	static Jobs () {
		Scenes.Register ();
	}

	/// <summary>A new run of the player at that scene, with those saved preferences.</summary>
	static void Start (string scene, string prefs = "") {
		// Overwrites the preferences file each time, so nothing saved by an earlier test carries
		// over. Spaces separate entries, so "Mission2ActivationStatus=1 soundstatus=1" becomes two
		// lines, and a value cannot itself hold a space.
		File.WriteAllText (PlayerPrefs.path, prefs.Replace (' ', '\n'));
		Scenes.Start (scene);
	}

	/// <summary>
	/// Runs the commands in order and joins whatever each returns; the tests search that text after
	/// a "show".
	/// </summary>
	static string Do (params string[] commands) => string.Concat (commands.Select (Player.Run));
	static GameObject Find (string name) => Engine.Find (name);
	static T Get<T> (string name) => Find (name).GetComponent<T> ();
	/// <summary>
	/// Two shots spaced 0.3 seconds apart; the wave, cash and unlock tests count on this to finish
	/// one enemy.
	/// </summary>
	static void Kill (string enemy) => Do ("aim " + enemy, "wait 0.3", Fire, "wait 0.3", Fire);

	/// <summary>
	/// Waves are numbered from 2, so wave w's size sits at WaveSizes[w - 2]. For example, KillWaves
	/// (2, 2) kills enemy2_1 through enemy2_N, where N = WaveSizes[0].
	/// </summary>
	static void KillWaves (int first, int last) {
		for (int w = first; w <= last; w++)
			for (int k = 1; k <= Scenes.WaveSizes[w - 2]; k++)
				Kill ("enemy" + w + "_" + k);
	}

	[Fact]
	public void SplashGoesOnToTheMainMenuWithBannerAndMusic () {
		Start ("splash");
		string screen = Do ("wait 1", "show");
		// After a second the splash has handed over to live_menu, with the banner up and the menu
		// music playing.
		Assert.Contains ("scene 5 live_menu", screen);
		Assert.Contains ("banner shown at TOP_CENTER", screen);
		Assert.Contains ("liveMenu: plays", screen);
	}

	[Fact]
	public void MainMenuOpensStoreQuitsOnEscapeAndPlays () {
		Start ("live_menu");
		Do ("wait 1", "click liveMenu.share");
		Assert.Contains ("details?id=", Application.url);
		Do ("click liveMenu.More");
		Assert.Contains ("developer?id=", Application.url);
		// Escape swaps mainmenu for quitmenu, and "no" swaps them back.
		Do ("key Escape");
		Assert.True (Find ("quitmenu").activeSelf);
		Assert.False (Find ("mainmenu").activeSelf);
		Do ("click liveMenu.no");
		Assert.True (Find ("mainmenu").activeSelf);
		Assert.False (Find ("quitmenu").activeSelf);
		Do ("click liveMenu.play");
		Assert.Equal (1, Application.loadedLevel);
		// A fresh Start is needed because play has already left the menu.
		Start ("live_menu");
		Do ("wait 1", "key Escape", "click liveMenu.yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LevelSelectionLoadsThePickedLevel () {
		Start ("levelselection");
		// Picking level1 shows levelimage4 and hides levelimage1.
		Do ("wait 1", "click levelselection.level1");
		Assert.True (Find ("levelimage4").activeSelf);
		Assert.False (Find ("levelimage1").activeSelf);
		// Five seconds after play, one interstitial has shown and the bar is between 0.5 and 0.7
		// full. Seven more seconds bring up level1, so the later waits of 12 seconds cover a whole
		// load.
		Do ("click levelselection.play", "wait 5");
		Assert.Equal (1, Advertisement.interstitials);
		Assert.False (Find ("levelpanel").activeSelf);
		Assert.True (Find ("loading").activeSelf);
		Assert.InRange (Get<Image> ("LLoadingBar").fillAmount, 0.5f, 0.7f);
		Do ("wait 7");
		Assert.Equal ("level1", Engine.SceneName);
	}

	[Fact]
	public void LevelSelectionKeepsLockedLevelsAndAnEmptyPick () {
		Start ("levelselection");
		// Play with nothing picked still shows the interstitial but keeps the panel open.
		Do ("wait 1", "click levelselection.play");
		Assert.Equal (1, Advertisement.interstitials);
		Assert.True (Find ("levelpanel").activeSelf);
		Assert.True (Find ("lockimage2").activeSelf);
		// Without level1complete, level2 stays locked, so even after 12 seconds the loading panel
		// stays hidden.
		Do ("click levelselection.level2", "click levelselection.play", "wait 12");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Find ("levelpanel").activeSelf);
		Assert.False (Find ("loading").activeSelf);

		// level1complete=1 unlocks just the next level: lockimage2 hides while lockimage3 stays.
		Start ("levelselection", "level1complete=1");
		Do ("wait 1");
		Assert.False (Find ("lockimage2").activeSelf);
		Assert.True (Find ("lockimage3").activeSelf);
		Do ("click levelselection.level2", "click levelselection.play", "wait 12");
		Assert.Equal ("level2", Engine.SceneName);

		Start ("levelselection");
		// pas sets timeScale to 0, and bacck loads scene index 0.
		Do ("wait 1", "click levelselection.pas");
		Assert.Equal (0, Time.timeScale);
		Do ("click levelselection.bacck");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PagesSnapWrapAndUnlock () {
		Start ("levelselection", "Mission2ActivationStatus=1 soundstatus=1");
		var scroll = Find ("ScrollRectSnap").GetComponent<ScrollRect> ();
		Do ("wait 1", "drag 0.4", "wait 3");
		// A 0.4 drag settles on the second page: position 1/3, that page at full scale and page1
		// at half.
		Assert.Equal (1 / 3f, scroll.horizontalNormalizedPosition, 3);
		Assert.Equal (1, Find ("page2").transform.localScale.x, 2);
		Assert.Equal (0.5f, Find ("page1").transform.localScale.x, 2);
		// From the second page, three NextItem clicks wrap round to position 0, and PreviousItem
		// from there wraps to position 1.
		Do ("click ScrollRectSnap.NextItem", "click ScrollRectSnap.NextItem", "click ScrollRectSnap.NextItem", "wait 3");
		Assert.Equal (0, scroll.horizontalNormalizedPosition, 3);
		Do ("click ScrollRectSnap.PreviousItem", "wait 3");
		Assert.Equal (1, scroll.horizontalNormalizedPosition, 3);
		// With these prefs, page2 shows the unlocked2 sprite while page3 has none.
		Assert.Equal ("unlocked2", Get<Image> ("page2").sprite.name);
		Assert.Null (Get<Image> ("page3").sprite);
		Assert.Equal (4, Find ("ScrollRectSnap").GetComponent<AudioSource> ().oneShots.Count);

		Start ("levelselection");
		// Setting screens to 1 before the first update leaves a single page, so the same drag
		// snaps back to 0 with index 0.
		Get<ScrollRectSnap> ("ScrollRectSnap").screens = 1;
		scroll = Get<ScrollRect> ("ScrollRectSnap");
		Do ("wait 1", "drag 0.4", "wait 3");
		Assert.Equal (0, scroll.horizontalNormalizedPosition, 3);
		Assert.Equal (0, Get<ScrollRectSnap> ("ScrollRectSnap").index);
	}

	[Fact]
	public void LoadingBarDrainsOnlyForAHitCountOfOneToTen () {
		// With playerrhit=0 the bar is still full after 5 seconds. With 10, about a tenth drains
		// in 10.5 seconds, and level 1 loads within 91.5 seconds in all.
		Start ("loading", "playerrhit=0");
		Do ("wait 5");
		Assert.Equal (1, Get<Image> ("LoadingBar").fillAmount);
		Start ("loading", "playerrhit=10");
		Do ("wait 10.5");
		Assert.Equal (0.9f, Get<Image> ("LoadingBar").fillAmount, 2);
		Do ("wait 81");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void AdsManagerCallsReachTheAdService () {
		Start ("level1");
		Do ("wait 1");
		// The banner and one interstitial appear once the game is paused; resuming hides the
		// banner and restores timeScale 1.
		Assert.False (Advertisement.Banner.shown);
		Do ("click guiScript.pause");
		Assert.True (Advertisement.Banner.shown);
		Assert.Equal (BannerPosition.TOP_CENTER, Advertisement.Banner.position);
		Assert.Equal (1, Advertisement.interstitials);
		Assert.Equal (0, Time.timeScale);
		Do ("click guiScript.resume");
		Assert.False (Advertisement.Banner.shown);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ShootingKillsAnEnemyAfterItsHits () {
		Start ("level1");
		// The two back-to-back shots register a hit but leave enemy2_1 standing, with its health
		// bar shown; the spaced third shot finishes it.
		Do ("wait 1", "aim enemy2_1", Fire, Fire, "wait 0.1");
		Assert.True (AS_Bullet.isenemyhited);
		Assert.True (Find ("enemyhealth").activeSelf);
		Assert.True (Find ("enemy2_1").activeSelf);
		string screen = Do ("wait 0.2", Fire, "wait 0.1", "show");
		// One kill gives 1/2 for the wave, $5, one enemy left and progress 0.2.
		Assert.Contains ("total: text \"1/2\"", screen);
		Assert.Contains ("gui label \"$ 5\"", screen);
		Assert.Equal (1, AS_Bullet.counter);
		Assert.Equal (1, guiScript.enemiestokill);
		Assert.False (AS_Bullet.isenemyhited);
		Assert.False (Find ("enemyhealth").activeSelf);
		Assert.False (Find ("enemy2_1").activeSelf);
		Assert.True (Get<MyEnemy> ("enemy2_1").isdie);
		Assert.False (Get<Collider> ("enemy2_1").enabled);
		Assert.Equal ("5", PlayerPrefs.GetString ("CurrentScore"));
		Assert.Equal (0.2f, GameGUI.progress, 3);
	}

	[Fact]
	public void ZoomTogglesTheScope () {
		Start ("level1");
		Do ("wait 1", "click GameGUI.ZoomOut");
		// ZoomOut gives a 60 field of view; Zoom narrows it below 31 and swaps zIN for zOUT.
		Assert.Equal (60, Camera.main.fieldOfView);
		Do ("click GameGUI.Zoom");
		Assert.True (Camera.main.fieldOfView < 31);
		Assert.True (Find ("zOUT").activeSelf);
		Assert.False (Find ("zIN").activeSelf);
		Do ("click GameGUI.ZoomOut");
		Assert.Equal (60, Camera.main.fieldOfView);
		Assert.True (Find ("zIN").activeSelf);
	}

	[Fact]
	public void WaveHudCountsKillsAndMovesOnToTheNextWave () {
		Start ("level1");
		Assert.Contains ("total: text \"0/2\"", Do ("wait 0.1", "show"));
		Kill ("enemy2_1");
		Do ("wait 0.1");
		// Killing the first enemy sets the next one in the same wave attacking, but not the next
		// wave's.
		Assert.True (Get<MyEnemy> ("enemy2_2").AttackEnemy);
		Assert.False (Get<MyEnemy> ("enemy3_1").AttackEnemy);
		Kill ("enemy2_2");
		string screen = Do ("wait 0.1", "show");
		Assert.Contains ("textwave: text \"WAVE 2\"", screen);
		Assert.Contains ("total: text \"0/3\"", screen);
		Assert.True (Find ("enemey_wave3").activeInHierarchy);
		// The wave banner text clears within 3 seconds.
		Assert.Contains ("textwave: text \"\"", Do ("wait 3", "show"));
		// restart resets the kill counter and the HUD to 0/2.
		Do ("click guiScript.restart");
		Assert.Equal (0, AS_Bullet.counter);
		Assert.Contains ("total: text \"0/2\"", Do ("wait 0.1", "show"));
		Do ("click guiScript.next");
		Assert.Equal (1, Application.loadedLevel);
		Start ("level1");
		Do ("wait 0.1", "click guiScript.home");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void HealthAtZeroShowsTheFailedPanelAndAdsOnce () {
		Start ("level1");
		Kill ("enemy2_1");
		// Health set just above zero lets the attacking enemy finish it; the Slider clamps the
		// result to 0.
		Get<Slider> ("healthBar").value = 0.00001f;
		Do ("wait 1");
		Assert.Equal (0, Get<Slider> ("healthBar").value);
		Assert.True (Find ("levelfaileed").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Advertisement.Banner.shown);
		Assert.Equal (1, Advertisement.interstitials);
	}

	[Fact]
	public void AllWavesUnlockTheNextLevel () {
		Start ("level1");
		// Waves 2 to 13 add up to the 108 kills asserted next. The success panel comes after about
		// 6 seconds, and the interstitial a second later.
		KillWaves (2, 13);
		Assert.Equal (108, AS_Bullet.counter);
		Assert.Contains ("newleveltext: text \"New Level Unlocked\"", Do ("wait 0.1", "show"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level1complete"));
		Assert.False (Find ("levelsucess").activeSelf);
		Do ("wait 6");
		Assert.True (Find ("levelsucess").activeSelf);
		Assert.True (Advertisement.Banner.shown);
		Do ("wait 1");
		Assert.Equal (1, Advertisement.interstitials);
		Do ("click guiScript.next", "wait 0.1");
		Assert.False (Find ("lockimage2").activeSelf);
	}

	[Fact]
	public void EnemiesAttackTurnedToThePlayerUntilTheyDie () {
		Start ("level1");
		Kill ("enemy2_1");
		Do ("wait 1");
		var enemy = Find ("enemy2_2");
		Assert.Equal ("Shot_Rifle", enemy.GetComponent<Animation> ().playing);
		Assert.Contains (Engine.objects, o => o.name == "sparkeffect(Clone)");
		// A dot product above 0.999 means the enemy faces within about 2.6 degrees of the
		// direction to the world origin.
		Assert.True (Vector3.Dot (enemy.transform.forward, (Vector3.zero - enemy.transform.position).normalized) > 0.999f);
		float health = Get<Slider> ("healthBar").value;
		Assert.True (health < 1);
		Do ("wait 1");
		Assert.True (Get<Slider> ("healthBar").value < health);
		// A collider halfway between the enemy and the origin stops the damage. Once the collider
		// is gone and the enemy is dead, health again stays put.
		var wall = new GameObject ("wall");
		wall.AddComponent<Collider> ().transform.position = enemy.transform.position * 0.5f;
		health = Get<Slider> ("healthBar").value;
		Do ("wait 1");
		Assert.Equal (health, Get<Slider> ("healthBar").value);
		Object.Destroy (wall);
		Kill ("enemy2_2");
		health = Get<Slider> ("healthBar").value;
		Do ("wait 1");
		Assert.Equal (health, Get<Slider> ("healthBar").value);
	}

	[Fact]
	public void SniperHudCountsDownAndPausesWithTheTimerKept () {
		Start ("level1");
		// The timer starts at 00:50 and reads 00:40 ten seconds later. Five paused seconds keep it
		// at 00:40, one resumed second takes it to 00:39, and an Escape pause and resume then
		// leave it at 00:38.
		Assert.Contains ("gui label \"00:50\"", Do ("wait 0.1", "show"));
		Assert.Contains ("gui label \"$ 0\"", Do ("show"));
		Assert.Contains ("gui label \"00:40\"", Do ("wait 10", "show"));
		Do (PauseButton, "wait 5");
		Assert.True (GameGUI.isPause);
		Assert.Contains ("gui label \"00:40\"", Do ("show"));
		Do (Resume, "wait 1");
		Assert.Contains ("gui label \"00:39\"", Do ("show"));
		Do ("key Escape", "wait 3", "key Escape", "wait 1");
		Assert.Contains ("gui label \"00:38\"", Do ("show"));
		// After pausing, this tap leaves play running with the timer back at 00:50.
		Do (PauseButton, "tap 640 515", "wait 0.1");
		Assert.False (GameGUI.isPause);
		Assert.Contains ("gui label \"00:50\"", Do ("show"));
		Kill ("enemy2_1");
		// Leaving through the pause menu banks one kill's $5 into TotalCash.
		Do (PauseButton, MainMenu);
		Assert.Equal (5, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void GameOverAtZeroBanksTheCash () {
		// TotalCash=7 plus 5 from one kill gives 12. It is banked by the tap after the 50-second
		// timer runs out; the fire button is not drawn while the game is over.
		Start ("level1", "TotalCash=7");
		Kill ("enemy2_1");
		Do ("wait 52");
		Assert.True (GameGUI.isGameOver);
		string screen = Do ("show");
		Assert.Contains ("gui label \"00:00\"", screen);
		Assert.DoesNotContain ("texFire", screen);
		Do ("tap 510 437");
		Assert.Equal (12, PlayerPrefs.GetInt ("TotalCash"));
		Assert.False (GameGUI.isGameOver);
		Assert.Contains ("gui label \"00:50\"", Do ("wait 0.1", "show"));
	}

	[Fact]
	public void ScoreWavesReviveEnemies () {
		Start ("level1");
		KillWaves (2, 2);
		Do ("wait 0.1");
		// Clearing wave 2 swaps wavePoint1 for wavePoint2.
		Assert.True (Find ("wavePoint2").activeSelf);
		Assert.False (Find ("wavePoint1").activeSelf);
		Assert.False (Find ("enemy2_1").activeSelf);
		KillWaves (3, 4);
		// After waves 3 and 4, enemy2_1 comes back active, collidable and not dead, and within a
		// second it moves more than a unit toward the origin.
		var enemy = Find ("enemy2_1");
		Vector3 start = enemy.transform.position;
		Do ("wait 1");
		Assert.True (enemy.activeSelf);
		Assert.True (enemy.GetComponent<Collider> ().enabled);
		Assert.False (enemy.GetComponent<MyEnemy> ().isdie);
		Assert.True ((enemy.transform.position - start).magnitude > 1);
		Assert.True (enemy.transform.position.magnitude < start.magnitude);
		Assert.True (Find ("wavePoint1").activeSelf && Find ("wavePoint2").activeSelf);
		Assert.False (Find ("wavePoint3").activeSelf);
		Kill ("enemy2_1");
		Assert.False (enemy.activeSelf);
	}

	[Fact]
	public void SoundPreferenceMutesOrUnmutes () {
		Start ("level1", "Sound=muted");
		// Sound=muted pauses the AudioListener, and Sound=enabled unpauses it.
		Assert.True (AudioListener.pause);
		Start ("level1", "Sound=enabled");
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void TouchMovesTheCrosshairOntoTheWorldRectangle () {
		Start ("level1");
		Do ("touch 640 360");
		// Between these two touches, 640 pixels across move the crosshair 8 units and 360 pixels
		// up move it 5.
		Assert.Equal (new Vector3 (0.5f, 0.5f, 0), Find ("crosshair").transform.position);
		Do ("touch 1280 720");
		Assert.Equal (new Vector3 (8.5f, 5.5f, 0), Find ("crosshair").transform.position);
	}
}
