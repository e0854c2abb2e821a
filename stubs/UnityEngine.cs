// Stand-in for the Unity engine: not Unity, only the members that src/ and example/ call. Scenes are
// built by the start (SceneManager.build) and run in frames of Time.unscaledDeltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		// Calls the method of that name, public or not, on every component that has it.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);
		/// <summary>
		/// Only forward changes in this stub, unlike Unity, where LookAt turns the whole rotation
		/// so right and up follow too.
		/// </summary>
		public void LookAt (Transform target)
		{
			float distance = Vector3.Distance (target.position, position);
			if (distance > 0)
				forward = (target.position - position) / distance;
		}
	}

	public class Collider : Component { }

	public class MonoBehaviour : Component
	{
		public void StartCoroutine (IEnumerator routine) { SceneManager.Run (this, routine); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed frame length in this stub, unlike Unity, which measures each frame's real
		/// duration.
		/// </summary>
		public static readonly float unscaledDeltaTime = 0.02f;
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public static class Mathf
	{
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// Saved in a small file in the working folder, so the values outlive the program.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read ()
		{
			if (!File.Exists (file))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (file).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]));
		}
		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return Read ().TryGetValue (key, out value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return SceneManager.loaded; } }
		public static void LoadLevel (string name) { LoadLevel (Array.IndexOf (SceneManager.scenes, name)); }
		public static void LoadLevel (int index) { SceneManager.pending = index; }
		public static void OpenURL (string url) { Console.WriteLine ("page: " + url); }
		public static void Quit () { SceneManager.quit = true; }
	}

	public static class Debug
	{
		static readonly StreamWriter log = new StreamWriter ("Player.log") { AutoFlush = true };
		public static void Log (object message) { log.WriteLine (message); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		/// <summary>
		/// Buttons start not interactable in this stub, unlike Unity, where a new Button is
		/// interactable by default.
		/// </summary>
		public bool interactable;
	}
}

namespace UnityEngine.SceneManagement
{
	// The engine's own loop: the scenes by build index, the loaded one's objects, its frames and coroutines.
	public static class SceneManager
	{
		public static string[] scenes;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject> ();
		public static int loaded;
		public static bool quit;
		internal static int pending = -1;
		static List<(MonoBehaviour owner, IEnumerator body)> routines = new List<(MonoBehaviour, IEnumerator)> ();

		internal static void Run (MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext ())
				routines.Add ((owner, body));
		}

		// Builds the scene, then gives every object Awake and then Start, in the order they were made.
		public static void Load (int index)
		{
			objects.Clear ();
			routines.Clear ();
			loaded = index;
			pending = -1;
			build (scenes [index]);
			// Awake and Start reach inactive objects too in this stub, unlike Unity, which holds
			// both back until an object is first active.
			foreach (GameObject o in objects.ToArray ())
				o.SendMessage ("Awake");
			foreach (GameObject o in objects.ToArray ())
				o.SendMessage ("Start");
		}

		// One frame: Update on the active objects, then the coroutines; a level loaded during it
		// takes its place at the end. Without update, only that end of the frame.
		public static void Frame (bool update)
		{
			if (update) {
				foreach (GameObject o in objects.ToArray ())
					if (o.activeInHierarchy)
						o.SendMessage ("Update");
				foreach (var routine in routines.ToArray ()) {
					WaitForSeconds wait = routine.body.Current as WaitForSeconds;
					if (wait != null)
						wait.seconds -= Time.deltaTime;
					if (!routine.owner.gameObject.activeInHierarchy)
						routines.Remove (routine);
					else if ((wait == null || wait.seconds <= 0) && !routine.body.MoveNext ())
						routines.Remove (routine);
				}
			}
			if (pending >= 0)
				Load (pending);
		}
	}
}
