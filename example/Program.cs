// The start: does the engine's part for the two scenes, as the editor's scenes and inspector would, and
// turns typed lines into button presses, keys and frames. Art is blank placeholders: audio clips with a
// name and a length.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The scene builders fill popUps, pickup and needle, and Frame reads them to print the status;
/// each Load replaces them, so they always refer to the latest build.
/// </summary>
public static class Program {
	/// <summary>
	/// A "wait 1" line runs Math.Round(1 / frameTime) = 30 frames, and Line's closing frame makes
	/// 31.
	/// </summary>
	const float frameTime = 1f / 30f;
	static PopUpManager popUps;
	static GameObject pickup, needle;

	/// <summary>
	/// Input is read until it ends. Any exception from a line prints and reading goes on: an
	/// unknown key name, a missing word, or an exception thrown by a script in that frame.
	/// </summary>
	public static void Main () {
		Start ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			try {
				Line (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Invariant culture makes float.Parse and the printed numbers use a dot. Reset runs first
	/// because it clears the scene list. Menu is then index 0 and Game index 1, matching
	/// Application.loadedLevel. The closing Frame runs the menu's Starts.
	/// </summary>
	public static void Start () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		Engine.scenes.Add (Menu);
		Engine.scenes.Add (Game);
		Engine.Load (0);
		Frame ();
	}

	// OBJECT HANDLER [NUMBER], key KEY or wait SECONDS; then one frame runs and the status prints.
	public static void Line (string line) {
		// RemoveEmptyEntries turns a blank or all-space line into zero words, so it only runs a
		// frame.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		Action events = null;
		if (words.Length == 0) {
		} else if (words[0] == "key") {
			// The key is queued for the next frame, which is the one Frame below runs.
			Engine.PressKey (Enum.Parse<KeyCode> (words[1]));
		} else if (words[0] == "wait") {
			// A wait of 0.1 gives round(3) = 3 frames plus the closing one. A wait shorter than
			// half a frame adds none.
			for (int i = (int)Math.Round (float.Parse (words[1]) / frameTime); i > 0; i--)
				Engine.Frame (frameTime);
		} else {
			// A handler whose name begins with OnPointerUp also releases mouse button 0 in the
			// same frame, as a real release would for Input.GetMouseButtonUp. A one-word line
			// throws here.
			if (words[1].StartsWith ("OnPointerUp"))
				Engine.ReleaseMouseButton (0);
			// Lookup and call are deferred into the frame, after the Starts. The object must
			// therefore be active then. The optional third word goes as a string and is converted
			// to the handler's parameter type.
			events = () => {
				GameObject target = GameObject.Find (words[0]);
				if (target == null)
					Console.WriteLine ("no active object " + words[0]);
				else
					target.SendMessage (words[1], words.Length > 2 ? words[2] : null);
			};
		}
		Frame (events);
	}

	static void Frame (Action events = null) {
		Engine.Frame (frameTime, events);
		string status = "scene " + Application.loadedLevel + " | timeScale " + Time.timeScale + " | active " + string.Join (",", Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.name));
		// The popup fields belong to the menu's PopUpManager, so they are read only in scene 0.
		if (Application.loadedLevel == 0 && popUps.popUp.activeInHierarchy)
			status += " | popup " + popUps.popUpHeadingText.text + " / " + popUps.popUpMessageText.text;
		if (Application.loadedLevel == 1) {
			car truck = pickup.GetComponent<car> ();
			status += $" | car x {truck.motorInputX:0.##} y {truck.motorInputY:0.##} speed {truck.speed:0.##} braked {truck.braked} heading {pickup.transform.localRotation.eulerAngles.y:0.#}"
				+ $" | needle {needle.transform.localRotation.eulerAngles.z:0.##} | axis {CrossPlatformInputManager.GetAxis ("Horizontal")} | camera {truck.cameras.FirstOrDefault (c => c.activeSelf)?.name}";
		}
		// Game builds no MusicManager, so scene 1 depends on the menu's one surviving the load.
		// Otherwise Find gives null and GetComponent throws.
		AudioSource music = GameObject.Find ("MusicManager").GetComponent<AudioSource> ();
		Console.WriteLine (status + " | music " + music.clip?.name + (music.isPlaying ? " playing" : " stopped"));
	}

	/// <summary>
	/// The parent is set before SetActive, so activeInHierarchy follows the parent. While a scene
	/// builds, Engine.loading stops SetActive and AddComponent from waking scripts; Load wakes them
	/// afterwards.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject (name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		obj.SetActive (active);
		return obj;
	}

	static void Menu () {
		GameObject music = Make ("MusicManager");
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicManager> ().songs = new[] { new AudioClip { name = "Song1", length = 30f }, new AudioClip { name = "Song2", length = 20f } };
		GameObject sound = Make ("SoundManager");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ().soundToPlay = new AudioClip { name = "Click", length = 0.2f };
		Make ("AdsInAppManager").AddComponent<AdsInappManager> ();
		Make ("CrossPromotion").AddComponent<CrossPromotion> ();
		GameObject popUpCanvas = Make ("PopupManager");
		popUps = popUpCanvas.AddComponent<PopUpManager> ();
		popUps.popUp = Make ("PopUp", popUpCanvas, false);
		popUps.popUpHeadingText = Make ("Heading", popUps.popUp).AddComponent<Text> ();
		popUps.popUpMessageText = Make ("Message", popUps.popUp).AddComponent<Text> ();
		popUps.quitPopUp = Make ("QuitPopUp", popUpCanvas, false);
		GameObject canvas = Make ("MainMenuUIManager");
		MainMenuUIManager menu = canvas.AddComponent<MainMenuUIManager> ();
		menu.mainMenu = Make ("MainMenu", canvas);
		menu.selectMode = Make ("SelectMode", canvas, false);
		menu.selectLevel = Make ("SelectLevel", canvas, false);
		// levelLock[0] is Lock1, so level n's icon is levelLock[n - 1], all children of
		// SelectLevel.
		menu.levelLock = Enumerable.Range (1, 10).Select (i => Make ("Lock" + i, menu.selectLevel)).ToArray ();
	}

	static void Game () {
		Make ("AdsInAppManager").AddComponent<AdsInappManager> ();
		Make ("CrossPromotion").AddComponent<CrossPromotion> ();
		pickup = Make ("Pickup");
		// Only Camera1 starts active, so camera switching begins from it.
		pickup.AddComponent<car> ().cameras = new[] { Make ("Camera1", pickup), Make ("Camera2", pickup, false) };
		GameObject canvas = Make ("MainGameUIManager");
		MainGameUIManager ui = canvas.AddComponent<MainGameUIManager> ();
		ui.pickup = pickup;
		ui.pauseCanvas = Make ("PauseCanvas", canvas, false);
		ui.Needle = needle = Make ("Needle", canvas);
		GameObject rig = Make ("MobileControlRig");
		rig.AddComponent<MobileControlRig> ();
		// The four pedal and steering controls start inactive under the rig.
		Make ("Accelerator", rig, false).AddComponent<MoveForward> ().car = pickup;
		Make ("Reverse", rig, false).AddComponent<MoveBackwards> ().car = pickup;
		Make ("Left", rig, false).AddComponent<TurnControlsLeft> ().car = pickup;
		Make ("Right", rig, false).AddComponent<TurnControlsRight> ().car = pickup;
		// The axis name ties the slider to the "Horizontal" value that the status line reads.
		Make ("SteeringSlider", rig, false).AddComponent<InputAxisScrollbar> ().axis = "Horizontal";
	}
}
