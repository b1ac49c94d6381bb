// Stand-in for the Unity engine, not a rebuild: only the members the game's scripts call. The engine's
// own part (scenes, object life cycle, frames, input, audio clock) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// This stub takes only a GameObject, so a component throws on the cast. Unity also accepts
		/// a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static void DestroyImmediate (Object obj) {
			// This stub destroys only GameObjects. Unity's DestroyImmediate also takes a single
			// component.
			Engine.Destroy ((GameObject)obj);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class ExecuteInEditMode : Attribute {
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		// Calls a script's message method by name, private ones too, as Unity does.
		internal bool Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			ParameterInfo[] parameters = m.GetParameters ();
			m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : new[] { Convert.ChangeType (value, parameters[0].ParameterType, CultureInfo.InvariantCulture) }, null);
			return true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find (string name) {
			// Unity's Find also accepts a slash-separated path; here the name must match whole.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			if (!Engine.loading && activeInHierarchy && component is MonoBehaviour behaviour)
				Engine.Enable (behaviour);
			return component;
		}

		public void SetActive (bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy && !Engine.loading)
				Engine.Enable (this);
		}

		// The value is converted to the method's parameter type, as a button's or slider's event would pass it.
		public void SendMessage (string methodName, object value = null) {
			if (!components.OfType<MonoBehaviour> ().Select (b => b.Call (methodName, value)).ToList ().Contains (true))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Quaternion localRotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Vector3 angles = localRotation.eulerAngles;
			localRotation = Quaternion.Euler (angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
		}
	}

	public struct Vector3 {
		public float x, y, z;
	}

	// Keeps the Euler angles as given, in degrees: nothing here renders or composes rotations.
	public struct Quaternion {
		/// <summary>
		/// Angles outside 0 to 360 stay as set here, such as the negative y that steering left
		/// gives. Unity reads eulerAngles back within 0 to 360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 { x = x, y = y, z = z } };
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.input.Contains (key);
		}

		public static bool GetMouseButtonUp (int button) {
			return Engine.input.Contains (button);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Ints kept as key=value lines in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				return prefs ?? (prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ());
			}
		}

		public static int GetInt (string key) {
			return Prefs.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
		}

		internal static void Reload () {
			prefs = null;
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays only while enabled, until its clip's length has passed on the engine's clock.
	public class AudioSource : Component {
		public AudioClip clip;
		public bool enabled = true;
		double end;

		public bool isPlaying { get { return enabled && Engine.clock < end; } }

		public void Play () {
			if (enabled && clip)
				end = Engine.clock + clip.length;
		}

		public void Stop () {
			end = 0;
		}
	}
}

namespace UnityEngine.EventSystems {
	/// <summary>
	/// These are empty in this stub, while Unity's versions process pointer and key input each
	/// frame.
	/// </summary>
	public class EventSystem : MonoBehaviour {
	}

	public class StandaloneInputModule : MonoBehaviour {
	}

	public class TouchInputModule : MonoBehaviour {
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}
