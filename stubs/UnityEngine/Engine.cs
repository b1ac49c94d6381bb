// Stand-in for the Unity player's own part, not a rebuild: the scenes the host registers, the objects'
// life cycle (Awake, OnEnable, Start, Update, OnDestroy), frames, input and the audio clock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<Action> scenes = new List<Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static HashSet<object> nextInput = new HashSet<object> ();
		internal static HashSet<object> input = new HashSet<object> ();
		internal static double clock;
		internal static bool loading;
		internal static int levelToLoad = -1;

		// Counts in the next frame only.
		public static void PressKey (KeyCode key) {
			nextInput.Add (key);
		}

		public static void ReleaseMouseButton (int button) {
			nextInput.Add (button);
		}

		// Destroys every object, kept ones too, and forgets the scenes, the input and what PlayerPrefs read.
		public static void Reset () {
			foreach (GameObject obj in objects.ToList ())
				if (!obj.destroyed)
					Destroy (obj);
			scenes.Clear ();
			nextInput.Clear ();
			Time.timeScale = 1f;
			clock = 0;
			levelToLoad = -1;
			PlayerPrefs.Reload ();
		}

		// Destroys the objects not kept by DontDestroyOnLoad, builds the scene, then wakes its active objects.
		public static void Load (int level) {
			foreach (GameObject obj in objects.Where (o => !o.kept && o.transform.parent == null).ToList ())
				Destroy (obj);
			int first = objects.Count;
			loading = true;
			scenes[level] ();
			loading = false;
			Application.loadedLevel = level;
			foreach (GameObject obj in objects.Skip (first).ToList ())
				foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour> ().ToList ())
					if (!behaviour.awoken && !behaviour.destroyed && obj.activeInHierarchy)
						Enable (behaviour);
		}

		// Time.deltaTime is the frame's time scaled; the audio clock runs unscaled. The UI's events (a button's
		// or slider's calls) come after the Starts, as in the EventSystem's Update. A level asked for loads at the end.
		public static void Frame (float seconds, Action events = null) {
			clock += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			input = nextInput;
			nextInput = new HashSet<object> ();
			List<MonoBehaviour> behaviours = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && Runs (behaviour)) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
			events?.Invoke ();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && Runs (behaviour))
					behaviour.Call ("Update");
			input.Clear ();
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				Load (level);
			}
		}

		static bool Runs (MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Enable (GameObject obj) {
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour> ().ToList ())
				Enable (behaviour);
			foreach (Transform child in obj.transform)
				if (child.gameObject.activeSelf)
					Enable (child.gameObject);
		}

		internal static void Enable (MonoBehaviour behaviour) {
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				behaviour.Call ("Awake");
			}
			if (!behaviour.destroyed)
				behaviour.Call ("OnEnable");
		}

		internal static void Destroy (GameObject obj) {
			foreach (Transform child in obj.transform)
				Destroy (child.gameObject);
			obj.destroyed = true;
			objects.Remove (obj);
			obj.transform.parent = null;
			foreach (Component component in obj.components) {
				component.destroyed = true;
				if (component is MonoBehaviour behaviour && behaviour.awoken)
					behaviour.Call ("OnDestroy");
			}
		}
	}
}
