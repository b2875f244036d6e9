// Stand-in for the Unity engine's player loop: scenes, the scripts' life cycle, frames, time, input
// and preferences. Engine is what the console player and the tests drive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Every frame lasts exactly this long, scaled by Time.timeScale, whereas the engine's
		/// deltaTime follows the real time between frames.
		/// </summary>
		public const float FrameTime = 1f / 30;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static List<(Object target, double at)> doomed = new List<(Object, double)> ();
		internal static double now;
		internal static long frameCount;
		static bool ready;
		static int pending = -1;
		public static bool quit;

		public static void Register (int index, string name, Action build) => scenes[index] = (name, build);

		public static int IndexOf (string scene) =>
			int.TryParse (scene, out int i) ? i : scenes.First (s => s.Value.name == scene).Key;

		public static string SceneName => scenes[Application.loadedLevel].name;

		/// <summary>A new run of the player: time, input, ads and preferences as at start, then the scene.</summary>
		public static void Boot (int scene) {
			now = 0;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.url = null;
			Advertisement.interstitials = 0;
			Advertisement.Banner.shown = false;
			PlayerPrefs.Load ();
			Load (scene);
		}

		static void Load (int index) {
			pending = -1;
			ready = false;
			objects = new List<GameObject> ();
			routines.Clear ();
			doomed.Clear ();
			Application.loadedLevel = index;
			scenes[index].build ();
			// Public fields of scripts that are still null get a new blank object from
			// Placeholder; in the engine an object reference left unassigned in the scene stays
			// null.
			foreach (var b in objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ())
				foreach (var f in b.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					if (f.GetValue (b) == null && Placeholder (f.FieldType, f.Name, b.transform) is object blank)
						f.SetValue (b, blank);
			ready = true;
			Wake (null);
		}

		/// <summary>The blank object that a scene file holds for a field that no scene object fills.</summary>
		static object Placeholder (Type type, string name, Transform owner) {
			if (type == typeof (GUIStyle))
				return new GUIStyle { name = name };
			if (!typeof (Object).IsAssignableFrom (type) || type.IsAbstract)
				return null;
			if (type != typeof (GameObject) && !typeof (Component).IsAssignableFrom (type)) {
				var asset = (Object)Activator.CreateInstance (type);
				asset.name = name;
				return asset;
			}
			var go = new GameObject (name);
			go.transform.parent = owner;
			return type == typeof (GameObject) ? go : type == typeof (Transform) ? go.transform : go.AddComponent (type);
		}

		public static GameObject Find (string name) => objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("no object " + name);

		public static IEnumerable<Component> Active => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components);

		static List<MonoBehaviour> Behaviours => Active.OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();

		/// <summary>Awake for the scripts of an object (all objects when null) and of its children that are active and not yet awake.</summary>
		internal static void Wake (GameObject root) {
			if (!ready)
				return;
			for (int i = 0; i < objects.Count; i++) {
				var o = objects[i];
				if (!o.activeInHierarchy || root != null && !Within (o.transform, root.transform))
					continue;
				foreach (var b in o.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
					b.awoken = true;
					Call (b, "Awake");
				}
			}
		}

		static bool Within (Transform t, Transform root) => t == root || t.parent != null && Within (t.parent, root);

		/// <summary>Calls a script's method by name, as the engine's messages do; what it throws is logged, as the engine does.</summary>
		public static void Call (object target, string method) {
			var key = (target.GetType (), method);
			if (!methods.TryGetValue (key, out var m))
				methods[key] = m = key.Item1.GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			try {
				// A method that is missing or takes parameters is skipped silently; the engine's
				// SendMessage by default reports a missing receiver as an error.
				m?.Invoke (target, null);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		public static void Frame () {
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			foreach (var b in Behaviours.Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in Behaviours.Where (b => b.started))
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (var r in routines.ToList ()) {
				if (!r.done && r.owner.gameObject.activeInHierarchy && r.at <= now && r.frame < frameCount)
					r.Step ();
				if (r.done || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
			}
			// OnGUI runs once per frame here; the engine calls it several times a frame, once for
			// each GUI event such as layout and repaint.
			GUI.drawn.Clear ();
			foreach (var b in Behaviours)
				Call (b, "OnGUI");
			// Destroyed objects are only dropped from the lists: no OnDestroy or OnDisable is
			// called, as the engine would call.
			foreach (var d in doomed.Where (d => d.at <= now).ToList ()) {
				doomed.Remove (d);
				if (d.target is GameObject go)
					objects.RemoveAll (o => Within (o.transform, go.transform));
				else if (d.target is Component c)
					c.gameObject.components.Remove (c);
			}
			if (pending >= 0)
				Load (pending);
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0 && !quit; i--)
				Frame ();
		}

		/// <summary>A key pressed for one frame and released in the next.</summary>
		public static void Key (KeyCode key) {
			Input.held = key;
			Frame ();
			Input.held = KeyCode.None;
			Input.released = key;
			Frame ();
			Input.released = KeyCode.None;
		}

		/// <summary>A mouse click for one frame, y down from the screen's top.</summary>
		public static void Tap (float x, float y) {
			Input.mouse = new Vector2 (x, y);
			Input.click = true;
			Frame ();
			Input.click = false;
		}

		/// <summary>One touch for one frame, y up from the screen's bottom.</summary>
		public static void Touch (float x, float y) {
			Input.touches = new[] { new Touch { position = new Vector2 (x, y) } };
			Frame ();
			Input.touches = new Touch[0];
		}

		internal static void LoadAtFrameEnd (int index) => pending = index;
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed sizes here; the engine reports the real size of the screen or window.
		/// </summary>
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static int loadedLevel;
		public static string url;
		public static void LoadLevel (int index) => Engine.LoadAtFrameEnd (index);
		public static void LoadLevel (string name) => Engine.LoadAtFrameEnd (Engine.IndexOf (name));
		public static void OpenURL (string address) => url = address;
		public static void Quit () => Engine.quit = true;
	}

	public enum KeyCode { None, Escape }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		internal static KeyCode held, released;
		internal static Touch[] touches = new Touch[0];
		internal static Vector2 mouse;
		internal static bool click;
		public static bool GetKey (KeyCode key) => key == held;
		public static bool GetKeyUp (KeyCode key) => key == released;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
	}

	/// <summary>Ints and strings in a plain key=value file in the working folder.</summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		public static SortedDictionary<string, string> values = new SortedDictionary<string, string> ();

		internal static void Load () {
			values.Clear ();
			if (File.Exists (path))
				foreach (var pair in File.ReadAllLines (path).Select (l => l.Split ('=', 2)).Where (p => p.Length == 2))
					values[pair[0]] = pair[1];
		}

		public static int GetInt (string key) => int.TryParse (GetString (key), out int v) ? v : 0;
		public static string GetString (string key) => values.TryGetValue (key, out var v) ? v : "";
		public static void SetInt (string key, int value) => values[key] = value.ToString ();
		public static void SetString (string key, string value) => values[key] = value;
		public static void Save () => File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
	}
}
