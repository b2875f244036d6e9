// Stand-in for the Unity engine's uGUI components (UnityEngine.UI): they hold their values and draw nothing.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		float fill = 1;
		public Sprite sprite;
		public float fillAmount {
			get => fill;
			set => fill = Mathf.Clamp01 (value);
		}
	}

	public class Slider : Behaviour {
		float current;
		public float value {
			get => current;
			set => current = Mathf.Clamp01 (value);
		}
	}

	public class ScrollRect : Behaviour {
		public float horizontalNormalizedPosition, verticalNormalizedPosition, elasticity = 0.1f;
		public bool inertia = true;
	}
}
