// Stand-in for the engine's player on a device: it runs the scenes and takes typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Player {
	public static void Main (string[] args) {
		Scenes.Register ();
		Scenes.Start (args.Length > 0 ? args[0] : "0");
		string line;
		// Unlike the engine's player, which runs frames on its own, time stands still between
		// commands here: only wait, click, tap, key, touch and drag advance frames, so show and
		// aim leave Time.time as it was.
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Console.Write (Run (line));
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		PlayerPrefs.Save ();
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	/// <summary>Carries out one command; show returns the screen, the others nothing.</summary>
	public static string Run (string line) {
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault ()) {
		case null:
			break;
		case "wait":
			Engine.Run (Number (a[1]));
			break;
		case "click":
			string[] call = a[1].Split ('.');
			var script = Engine.Active.OfType<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == call[0]) ?? throw new ArgumentException ("no active " + call[0]);
			(script.GetType ().GetMethod (call[1]) ?? throw new ArgumentException ("no public " + a[1])).Invoke (script, null);
			Engine.Frame ();
			break;
		case "tap":
			Engine.Tap (Number (a[1]), Number (a[2]));
			break;
		case "key":
			Engine.Key (Enum.Parse<KeyCode> (a[1]));
			break;
		case "touch":
			Engine.Touch (Number (a[1]), Number (a[2]));
			break;
		case "aim":
			Camera.main.transform.LookAt (Engine.Find (a[1]).transform);
			break;
		case "drag":
			var scroll = Engine.Active.OfType<ScrollRect> ().First ();
			scroll.SendMessage ("OnDrag");
			scroll.horizontalNormalizedPosition = Number (a[1]);
			Engine.Frame ();
			scroll.SendMessage ("DragEnd");
			break;
		case "show":
			return Show ();
		default:
			throw new ArgumentException ("unknown command " + a[0]);
		}
		return "";
	}

	static string Show () {
		var s = new StringBuilder ();
		s.AppendLine ($"scene {Application.loadedLevel} {Engine.SceneName}, time {Time.time:0.00}, time scale {Time.timeScale}");
		var active = Engine.objects.Where (o => o.activeInHierarchy).GroupBy (o => o.name);
		s.AppendLine ("active: " + string.Join (", ", active.Select (g => g.Count () > 1 ? g.Key + " x" + g.Count () : g.Key)));
		foreach (var c in Engine.Active) {
			string what = c switch {
				Text t => $"text \"{t.text}\"",
				Slider t => $"slider {t.value:0.#####}",
				Image t => $"image fill {t.fillAmount:0.##} sprite {t.sprite?.name ?? "none"}",
				ScrollRect t => $"scroll {t.horizontalNormalizedPosition:0.###}",
				RectTransform t => $"scale {t.localScale.x:0.##}",
				AudioSource t when t.isPlaying || t.oneShots.Any () => $"plays{(t.isPlaying ? "" : " nothing")}{string.Concat (t.oneShots.Select (o => ", one shot " + o))}",
				Animation t when t.playing != null => "animation " + t.playing,
				_ => null
			};
			if (what != null)
				s.AppendLine (c.name + ": " + what);
		}
		foreach (var d in GUI.drawn)
			s.AppendLine ("gui " + d);
		s.AppendLine ($"banner {(Advertisement.Banner.shown ? "shown at " + Advertisement.Banner.position : "hidden")}, interstitials {Advertisement.interstitials}");
		if (Application.url != null)
			s.AppendLine ("url opened " + Application.url);
		if (Camera.main != null)
			s.AppendLine ($"field of view {Camera.main.fieldOfView}");
		s.AppendLine ("prefs " + string.Join (", ", PlayerPrefs.values.Select (p => p.Key + "=" + p.Value)));
		return s.ToString ();
	}
}
