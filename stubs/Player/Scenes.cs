// Stand-in for the engine's scene files and build settings: the scene table, built in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// The enemies of enemey_wave2 to enemey_wave13; enemey_wave14 and 15 are empty.
	public static readonly int[] WaveSizes = { 2, 3, 4, 5, 6, 7, 11, 12, 13, 14, 15, 16 };

	public static void Register () {
		Add (0, "splash", () => Make<testsplash> ("testsplash"));
		Add (1, "levelselection", LevelSelection);
		Add (2, "level1", Level);
		Add (3, "level2", Level);
		Add (4, "level3", Level);
		Add (5, "live_menu", () => Make<liveMenu> ("liveMenu", typeof (AudioSource)));
		Add (6, "loading", () => Make<LevelLoader> ("LevelLoader"));
	}

	/// <summary>A new run of the player, as a new process would start it: the game's statics as at start.</summary>
	public static void Start (string scene) {
		// Unity keeps static fields across scene loads and resets them only in a new process; here
		// each writable static field of the assembly is set by hand to its type's default value,
		// so an initializer on such a field is not applied again.
		foreach (var f in typeof (GameGUI).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!f.IsInitOnly && !f.IsLiteral)
				f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		Engine.Boot (Engine.IndexOf (scene));
	}

	static void Add (int index, string name, Action build) => Engine.Register (index, name, () => {
		Make<AdsManager> ("AdsManager");
		build ();
	});

	static T Make<T> (string name, params Type[] others) where T : Component {
		var go = new GameObject (name);
		foreach (var type in others)
			go.AddComponent (type);
		return go.AddComponent<T> ();
	}

	static void LevelSelection () {
		Make<levelselection> ("levelselection", typeof (AudioSource));
		var snap = Make<ScrollRectSnap> ("ScrollRectSnap", typeof (ScrollRect), typeof (AudioSource));
		snap.screens = 4;
		snap.items = Enumerable.Range (1, 4).Select (i => Make<RectTransform> ("page" + i, typeof (Image))).ToArray ();
		snap.itemsUnlocked = Enumerable.Range (2, 3).Select (i => new Sprite { name = "unlocked" + i }).ToArray ();
	}

	static void Level () {
		var player = Make<GameGUI> ("Player", typeof (Camera), typeof (GunHanddle), typeof (Collider));
		player.gameObject.tag = "MainCamera";
		player.guiSkin = new GUISkin { name = "guiSkin", customStyles = new[] { new GUIStyle (), new GUIStyle (), new GUIStyle () } };
		Make<touchScript> ("crosshair");
		var hud = Make<guiScript> ("HUD", typeof (AudioSource));
		hud.healthBar = Make<Slider> ("healthBar");
		hud.healthBar.value = 1;
		var waves = new List<GameObject[]> ();
		int n = 0;
		for (int w = 2; w <= 15; w++) {
			var group = new GameObject ("enemey_wave" + w);
			group.SetActive (w == 2);
			typeof (guiScript).GetField (group.name).SetValue (hud, group);
			int size = w <= 13 ? WaveSizes[w - 2] : 0;
			waves.Add (Enumerable.Range (1, size).Select (k => Enemy ("enemy" + w + "_" + k, n++, group, player.transform, hud.healthBar)).ToArray ());
		}
		player.enemyArrayWave4 = waves[0];
		player.enemyArrayWave5 = waves[1];
		player.enemyArrayWave6 = waves[2];
	}

	/// <summary>The n-th of 108 enemies, on an arc 40 units in front of the player, each at its own bearing.</summary>
	static GameObject Enemy (string name, int n, GameObject group, Transform player, Slider health) {
		var enemy = Make<MyEnemy> (name, typeof (Collider), typeof (Animation), typeof (Hit_Body));
		enemy.gameObject.tag = "enemy";
		enemy.transform.parent = group.transform;
		float bearing = (-80 + 160f * n / 107) * Mathf.Deg2Rad;
		enemy.transform.position = new Vector3 (40 * MathF.Sin (bearing), 0, 40 * MathF.Cos (bearing));
		enemy.GetComponent<Collider> ().radius = 0.4f;
		enemy.Player = player;
		enemy.Enemy = enemy.raycastPoint = enemy.transform;
		enemy.healthslider = health;
		var destination = new GameObject ("destination");
		destination.transform.parent = enemy.transform;
		destination.transform.position = enemy.transform.position * 0.75f;
		enemy.gameObject.AddComponent<iMove> ().destination = destination.transform;
		return enemy.gameObject;
	}
}
