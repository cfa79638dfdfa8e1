// Stand-in for the Unity engine (not rebuilt): only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();

		public static T[] FindObjectsOfType<T> () where T : Object =>
			GameObject.scene.SelectMany (gameObject => gameObject.components).OfType<T> ().ToArray ();

		/// <summary>
		/// Removes a game object from the scene at once, whereas Unity destroys at the end of the
		/// frame; a destroyed component is only flagged and stays in its object's list, while Unity
		/// removes it.
		/// </summary>
		public static void Destroy (Object target) {
			target.destroyed = true;
			GameObject.scene.Remove (target as GameObject);
		}

		public static implicit operator bool (Object target) => !ReferenceEquals (target, null) && !target.destroyed;
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new ();
		internal List<Component> components = new ();
		public string tag;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// In Unity, AddComponent calls Awake at once on an active object; in this stub Awake waits
		/// for the next Engine.Step.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) => scene.FirstOrDefault (gameObject => gameObject.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => scene.Where (gameObject => gameObject.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<IEnumerator> routines = new ();

		internal object Call (string methodName) =>
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);

		public void StartCoroutine (string methodName) {
			IEnumerator routine = (IEnumerator) Call (methodName);
			if (routine.MoveNext ())
				routines.Add (routine);
		}
	}

	// The engine's frame: Awake then Start on new scripts, Update, then coroutines.
	public static class Engine {
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour> ();
			MonoBehaviour[] fresh = scripts.Where (script => !script.started).ToArray ();
			foreach (MonoBehaviour script in fresh) {
				script.started = true;
				script.Call ("Awake");
			}
			foreach (MonoBehaviour script in fresh)
				script.Call ("Start");
			foreach (MonoBehaviour script in scripts.Where (script => script.enabled))
				script.Call ("Update");
			foreach (MonoBehaviour script in scripts)
				foreach (IEnumerator routine in script.routines.ToArray ())
					if (((WaitForSeconds) routine.Current).until <= Time.time && !routine.MoveNext ())
						script.routines.Remove (routine);
		}
	}

	public static class Time { public static float time, deltaTime, timeScale = 1; }

	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds (float seconds) => until = Time.time + seconds;
	}

	/// <summary>
	/// Kept in memory only, unlike Unity, which persists these values to disk.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, float> values = new ();
		public static int GetInt (string key) => (int) GetFloat (key);
		public static float GetFloat (string key) => values.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
		public static void DeleteAll () => values.Clear ();
	}

	public static class AudioListener { public static float volume = 1; }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () => isPlaying = true;
	}

	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }

	public class HideInInspector : Attribute { }
	public class Canvas : Behaviour { }
	public class Sprite : Object { }

	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public class Transform : Component { public Vector3 position, forward = new Vector3 (0, 0, 1); }
	public class SphereCollider : Component { public float radius = 0.5f; }
	public struct RaycastHit { public SphereCollider collider; }

	public static class Physics {
		// The sphere on the ray whose centre is nearest along it.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (SphereCollider sphere in Object.FindObjectsOfType<SphereCollider> ()) {
				Vector3 toCentre = sphere.transform.position - origin;
				float along = Vector3.Dot (toCentre, direction) / MathF.Sqrt (Vector3.Dot (direction, direction));
				if (along > 0 && along < nearest && Vector3.Dot (toCentre, toCentre) - along * along <= sphere.radius * sphere.radius) {
					nearest = along;
					hitInfo.collider = sphere;
				}
			}
			return hitInfo.collider;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public Sprite sprite; }
	public class RawImage : Behaviour { }

	public class Slider : Behaviour {
		public float value { get; set { field = Math.Clamp (value, 0, 1); } }
	}
}

namespace UnityEngine.SceneManagement {

	// Scene builders come from the host.
	public static class SceneManager {
		public static Dictionary<string, Action> builders = new ();
		public static string loadedScene;

		/// <summary>
		/// Replaces the scene at once, while Unity's LoadScene completes in the next frame.
		/// </summary>
		public static void LoadScene (string sceneName) {
			GameObject.scene.ToList ().ForEach (Object.Destroy);
			loadedScene = sceneName;
			builders.GetValueOrDefault (sceneName)?.Invoke ();
		}
	}
}
