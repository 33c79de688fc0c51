// Stand-in for the Unity engine (not the engine itself): only the members that the game's scripts
// and the example call, done plainly so the scripts run. Physics is in Physics.cs, the scene loop
// in Host.cs, UI texts in UI.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// Only an exact zero length gives zero here, while Unity also gives zero for any length at
		/// or below 1e-5.
		/// </summary>
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp (t, 0, 1); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color {
		/// <summary>
		/// This stub gives the default, all-zero color, unlike Unity, whose red is (1, 0, 0, 1).
		/// </summary>
		public static Color red { get { return new Color (); } }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// This stub never returns max, since NextDouble stays below 1, while Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		// Nothing is drawn here.
		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) { }
	}

	/// <summary>
	/// Game time: each frame of the Host is 0.02 s, scaled by timeScale.
	/// </summary>
	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { None, Space, Escape, LeftArrow, RightArrow, DownArrow, Keypad1, Keypad2, Keypad4, Keypad6 }

	/// <summary>
	/// Input is what the host sets for one frame: the touches and a key pressed and released in it.
	/// The mouse follows the first touch, as on a phone.
	/// </summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode key;
		static Vector3 mouse;
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition { get { if (touches.Length > 0) mouse = touches [0].position; return mouse; } }
		public static bool GetKeyDown (KeyCode k) { return key == k; }
		public static bool GetKeyUp (KeyCode k) { return key == k; }
		/// <summary>
		/// Only "Jump" on Space is known here and any other name gives false, while Unity reads
		/// buttons from its Input Manager and throws for a name that is not set up there.
		/// </summary>
		public static bool GetButtonUp (string button) { return button == "Jump" && key == KeyCode.Space; }
	}

	/// <summary>
	/// Kept in a file beside the program, so values last from one run to the next.
	/// </summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values () {
			if (values == null)
				values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
			return values;
		}

		static void Set (string key, string value) {
			Values () [key] = value;
			File.WriteAllLines (file, values.Select (p => p.Key + "\t" + p.Value));
		}

		public static int GetInt (string key, int defaultValue = 0) {
			string v;
			return Values ().TryGetValue (key, out v) ? int.Parse (v) : defaultValue;
		}
		public static void SetInt (string key, int value) { Set (key, value.ToString ()); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString (System.Globalization.CultureInfo.InvariantCulture)); }
		public static void DeleteAll () { values = new Dictionary<string, string> (); File.Delete (file); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { Android, IPhonePlayer }

	/// <summary>
	/// Keeps what the game asked of the phone: the level, the URL, whether it quit.
	/// </summary>
	public static class Application {
		public static string levelAsked, urlOpened;
		public static bool quit;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>
		/// Only the name is kept and the scene stays as it is, unlike Unity, which loads that
		/// level.
		/// </summary>
		public static void LoadLevel (string name) { levelAsked = name; }
		public static void OpenURL (string url) { urlOpened = url; }
		public static void Quit () {
			foreach (MonoBehaviour script in Host.Scripts ())
				script.Call ("OnApplicationQuit");
			quit = true;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen {
		/// <summary>
		/// This is a fixed value here, while Unity reports the height of the real screen in pixels.
		/// </summary>
		public static int height = 1920;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public class GameObject {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; }
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			all.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (Host.loaded && activeInHierarchy)
				Enable (component, true);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// Scripts under this object whose activeInHierarchy changes get Awake/OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			List<GameObject> wasActive = all.Where (g => g.activeInHierarchy).ToList ();
			activeSelf = value;
			if (!Host.loaded)
				return;
			foreach (GameObject g in all.ToArray ())
				if (wasActive.Contains (g) != g.activeInHierarchy)
					foreach (Component c in g.components.ToArray ())
						Enable (c, g.activeInHierarchy);
		}

		internal static void Enable (Component c, bool on) {
			MonoBehaviour script = c as MonoBehaviour;
			if (script == null)
				return;
			if (on && !script.awoken) {
				script.awoken = true;
				script.Call ("Awake");
			}
			if (script.awoken && script.enabled)
				script.Call (on ? "OnEnable" : "OnDisable");
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ())
				script.Call (methodName, value);
		}

		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// Rotation is kept as Euler angles in degrees, applied as Unity does: z, then x, then y.
	/// </summary>
	public class Transform : Component {
		public Vector3 position, localEulerAngles, localScale = new Vector3 (1, 1, 1);
		public Transform parent { get; private set; }

		public void SetParent (Transform p) { parent = p; }

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			localEulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}

		public void Translate (Vector3 v) {
			double rx = localEulerAngles.x * Math.PI / 180, ry = localEulerAngles.y * Math.PI / 180, rz = localEulerAngles.z * Math.PI / 180;
			double x = v.x * Math.Cos (rz) - v.y * Math.Sin (rz), y = v.x * Math.Sin (rz) + v.y * Math.Cos (rz), z = v.z;
			double y2 = y * Math.Cos (rx) - z * Math.Sin (rx), z2 = y * Math.Sin (rx) + z * Math.Cos (rx);
			position = position + new Vector3 ((float)(x * Math.Cos (ry) + z2 * Math.Sin (ry)), (float)y2, (float)(-x * Math.Sin (ry) + z2 * Math.Cos (ry)));
		}
	}

	/// <summary>
	/// Scripts: the Host calls their Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate,
	/// OnDisable and OnApplicationQuit by name, public or not, as Unity does.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal void Call (string methodName, params object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}

		public void Invoke (string methodName, float time) { Host.invokes.Add (Tuple.Create (this, methodName, Time.time + time)); }
	}

	public class Animator : Behaviour {
		public readonly SortedDictionary<string, int> integers = new SortedDictionary<string, int> ();
		public void SetInteger (string name, int value) { integers [name] = value; }
		public int GetInteger (string name) { int v; return integers.TryGetValue (name, out v) ? v : 0; }
	}

	/// <summary>
	/// Nothing is heard here. A sound that does not loop counts as playing for one second of game time.
	/// </summary>
	public class AudioSource : Behaviour {
		public bool loop;
		bool playing;
		float playedAt;
		public bool isPlaying { get { return playing && (loop || Time.time - playedAt < 1); } }
		public void Play () { playing = true; playedAt = Time.time; }
		public void Stop () { playing = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
