// Stand-in for the Unity engine's objects and components: only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only a null reference tests false here; in the engine a destroyed object also tests
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;
		public override string ToString () => name;

		/// <summary>
		/// Only a GameObject clones, without its children, and its components are shallow copies
		/// still pointing at the original's objects; the engine copies the hierarchy and repoints
		/// references inside it.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var clone = new GameObject (source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in source.components.Where (c => !(c is Transform)))
				clone.Attach (c.CloneFor (clone));
			return clone;
		}

		public static void Destroy (Object o, float delay = 0) => Engine.doomed.Add ((o, Engine.now + delay));
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Sends no OnEnable or OnDisable, unlike the engine; switching on only wakes scripts not
		/// yet awake.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value)
				Engine.Wake (this);
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.name = name;
			c.gameObject = this;
			return Attach (c);
		}

		internal Component Attach (Component c) {
			if (c is Transform t) {
				if (transform != null) {
					components.Remove (transform);
					t.parent = transform.parent;
				}
				transform = t;
			}
			components.Add (c);
			Engine.Wake (this);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);

		public void SendMessage (string method) {
			foreach (var c in components.ToList ())
				Engine.Call (c, method);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);
		public void SendMessage (string method) => gameObject.SendMessage (method);

		internal Component CloneFor (GameObject owner) {
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			if (c is MonoBehaviour b)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Transform : Component {
		/// <summary>
		/// World position that does not follow the parent; in the engine, moving a parent moves its
		/// children.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public bool IsChildOf (Transform other) => this == other || parent != null && parent.IsChildOf (other);
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add (c);
			c.Step ();
			return c;
		}

		public void Invoke (string method, float time) => InvokeRepeating (method, time, -1);
		public void InvokeRepeating (string method, float time, float repeatRate) => StartCoroutine (Invoker (method, time, repeatRate));

		IEnumerator Invoker (string method, float time, float repeatRate) {
			for (float wait = time; wait >= 0; wait = repeatRate) {
				yield return new WaitForSeconds (wait);
				Engine.Call (this, method);
			}
		}

		public static void print (object message) => Debug.Log (message);
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double at;
		internal long frame;
		internal bool done;

		internal void Step () {
			frame = Engine.frameCount;
			try {
				done = !routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				done = true;
			}
			at = Engine.now + (routine.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class TooltipAttribute : Attribute {
		public TooltipAttribute (string tooltip) {
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider.transform;
	}

	/// <summary>Every collider is a sphere at its transform's position.</summary>
	public static class Physics {
		static IEnumerable<Collider> Colliders => Engine.Active.OfType<Collider> ().Where (c => c.enabled);

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = default;
			Vector3 d = direction.normalized;
			foreach (var c in Colliders) {
				Vector3 toCentre = c.transform.position - origin;
				float r2 = c.radius * c.radius, along = Vector3.Dot (toCentre, d);
				float miss2 = toCentre.sqrMagnitude - along * along;
				if (toCentre.sqrMagnitude <= r2 || along <= 0 || miss2 > r2)
					continue;
				float distance = along - MathF.Sqrt (r2 - miss2);
				if (hit.collider == null || distance < hit.distance)
					hit = new RaycastHit { collider = c, point = origin + d * distance, distance = distance };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) =>
			Colliders.Where (c => (c.transform.position - position).magnitude <= radius + c.radius).ToArray ();
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main => Engine.Active.OfType<Camera> ().FirstOrDefault (c => c.tag == "MainCamera");
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public List<string> oneShots = new List<string> ();
		/// <summary>
		/// isPlaying never turns false here; in the engine it does when the clip ends.
		/// </summary>
		public void Play () => isPlaying = true;
		public void PlayOneShot (AudioClip clip, float volumeScale) => oneShots.Add (clip.name);
	}

	public static class AudioListener {
		public static bool pause;
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour {
		public string playing;
		public void Play (string animation, PlayMode mode) => playing = animation;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Sprite : Object {
	}

	public static class Debug {
		public static void Log (object message) => Console.Error.WriteLine (message);
	}
}
