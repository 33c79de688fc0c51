// Stand-in for the Unity engine's player loop (not the engine itself): the host builds the
// scene's objects and wires them, Load() wakes them as a scene load does, Frame() runs one frame
// of 0.02 s of game time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement {

	public static class Host {
		public static bool loaded { get; private set; }
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();

		/// <summary>
		/// Drops the scene and sets the engine's time, input and phone state as at a new start.
		/// PlayerPrefs and the phone's internet stay, as they do between runs.
		/// </summary>
		public static void Clear () {
			GameObject.all.Clear ();
			invokes.Clear ();
			loaded = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.key = KeyCode.None;
			Application.levelAsked = Application.urlOpened = null;
			Application.quit = false;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			AudioListener.volume = 1;
		}

		/// <summary>
		/// Awake and OnEnable of every script on an active object.
		/// </summary>
		public static void Load () {
			loaded = true;
			foreach (GameObject g in GameObject.all.ToArray ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray ())
						GameObject.Enable (c, true);
		}

		internal static MonoBehaviour[] Scripts () {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (s => s.enabled && s.awoken).ToArray ();
		}

		static void Each (string method) {
			foreach (MonoBehaviour script in Scripts ())
				if (script.started && script.gameObject.activeInHierarchy)
					script.Call (method);
		}

		/// <summary>
		/// Start of scripts not yet started, FixedUpdate and a physics step unless time is frozen,
		/// Update, LateUpdate, then the Invoke calls that are due. The input set for it is cleared.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts ())
				if (!script.started) {
					script.started = true;
					script.Call ("Start");
				}
			if (Time.timeScale > 0) {
				Each ("FixedUpdate");
				foreach (GameObject g in GameObject.all.Where (g => g.activeInHierarchy).ToArray ())
					foreach (Rigidbody rb in g.components.OfType<Rigidbody> ())
						rb.Step ();
			}
			Each ("Update");
			Each ("LateUpdate");
			foreach (var due in invokes.Where (i => i.Item3 <= Time.time).ToArray ()) {
				invokes.Remove (due);
				due.Item1.Call (due.Item2);
			}
			Input.touches = new Touch[0];
			Input.key = KeyCode.None;
		}
	}
}
