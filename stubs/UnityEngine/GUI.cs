// Stand-in for the Unity engine's immediate-mode GUI: it draws nothing, records what was drawn this
// frame for the screen, and a button is pressed by a click inside its rect (from the top left).
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new List<string> ();

		static bool Draw (string what, string name, Rect rect) {
			drawn.Add (what + " " + name + " " + rect);
			return Input.click && rect.Contains (Input.mouse);
		}

		public static bool Button (Rect rect, Texture image, GUIStyle style) => Draw ("button", image?.name, rect);
		public static bool Button (Rect rect, string text, GUIStyle style) => Draw ("button", text == "" ? style?.name : text, rect);
		// The mouse is held only in the frame of a tap, so a repeat button is pressed as long as a button.
		public static bool RepeatButton (Rect rect, Texture image, GUIStyle style) => Draw ("repeat button", image?.name, rect);
		public static void DrawTexture (Rect rect, Texture image) => Draw ("texture", image?.name, rect);
		public static void Label (Rect rect, string text, GUIStyle style) => Draw ("label", "\"" + text + "\"", rect);
	}
}
