// One class, so the tests run one at a time. A test a job of ../shared/JOBS.md, driven with the example's lines, and the rules the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor restarts the program before every
/// test.
/// </summary>
public class JobTests {
	readonly StringWriter output = new StringWriter ();

	public JobTests () {
		// Start's Reset makes PlayerPrefs reread the file. With the file gone, every GetInt starts
		// at 0.
		File.Delete ("PlayerPrefs.txt");
		// Status lines and Debug.Log output both go to this writer.
		Console.SetOut (output);
		Program.Start ();
	}

	/// <summary>
	/// Clearing first drops earlier output, including the constructor's, so the result holds only
	/// these lines' frames.
	/// </summary>
	string Run (params string[] lines) {
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines)
			Program.Line (line);
		return output.ToString ();
	}

	/// <summary>
	/// Find skips inactive objects, so an inactive object and a missing one both give false.
	/// </summary>
	static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	static T Get<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// The click clip lasts 0.2 s, so this is true only within 0.2 s of the last playSound.
	/// </summary>
	static bool Clicked () {
		return Get<AudioSource> ("SoundManager").isPlaying;
	}

	static car Car () {
		return Get<car> ("Pickup");
	}

	/// <summary>
	/// Selecting mode 0 loads scene 1, as J7 checks, so the given lines run in the game.
	/// </summary>
	string Game (params string[] lines) {
		Run ("MainMenuUIManager ModeSelected 0");
		return Run (lines);
	}

	[Fact]
	public void J1_MenuOpens () {
		Assert.True (Active ("MainMenu"));
	}

	[Fact]
	public void J2_EscapeOpensQuitPopupOnlyOnMainMenu () {
		Run ("MainMenuUIManager PlayPressed", "key Escape");
		Assert.False (Active ("QuitPopUp"));
		// Restarting mid-test rebuilds the menu on the main menu, where Escape should open the
		// quit popup.
		Program.Start ();
		Run ("key Escape");
		Assert.True (Active ("QuitPopUp"));
	}

	[Fact]
	public void J3_MoreGames () {
		Assert.Contains ("Ads: more apps", Run ("MainMenuUIManager MoreGamesPressed"));
		Assert.True (Clicked ());
	}

	[Fact]
	public void J4_AppOfTheDayVideoReadyOrNone () {
		string none = Run ("MainMenuUIManager AppOfTheDayPressed");
		Assert.Contains ("Ads: interstitial ad", none);
		Assert.Contains ("popup Sorry / No Game Available. Please try again later!", none);
		Program.Start ();
		// The flag is set on the fresh manager before any frame asks it whether a video is ready.
		Get<AdsInappManager> ("AdsInAppManager").leadboltVideoReady = true;
		string ready = Run ("MainMenuUIManager AppOfTheDayPressed");
		Assert.Contains ("Ads: video ad", ready);
		Assert.DoesNotContain ("popup", ready);
	}

	[Fact]
	public void J5_RateUs () {
		Assert.Contains ("Ads: rate us page", Run ("MainMenuUIManager RateUsPressed"));
		Assert.True (Clicked ());
	}

	[Fact]
	public void J6_Play () {
		Assert.Contains ("icon hidden", Run ("MainMenuUIManager PlayPressed"));
		Assert.True (Clicked () && Active ("SelectMode") && !Active ("MainMenu"));
		// Run cleared the writer first, so this still reads only PlayPressed's frame.
		Assert.Contains ("Ads: interstitial ad", output.ToString ());
	}

	[Fact]
	public void J7_PickMode () {
		// Prefs live in memory until Save, so setting one before the lines is enough. A value of 1
		// leaves Lock2 showing.
		PlayerPrefs.SetInt ("level2Locked", 1);
		Run ("MainMenuUIManager PlayPressed", "MainMenuUIManager ModeSelected 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("modeSelected"));
		Assert.True (Active ("SelectLevel") && !Active ("Lock1") && Active ("Lock2"));
		Run ("MainMenuUIManager ModeSelected 0");
		Assert.Equal (0, PlayerPrefs.GetInt ("modeSelected"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void J7_OtherLockValuesLeaveIconsAndOtherModesOnlyClick () {
		// A value of 2 leaves each icon as it was: Lock3, turned off by hand, stays off and Lock4
		// stays on.
		PlayerPrefs.SetInt ("level3Locked", 2);
		PlayerPrefs.SetInt ("level4Locked", 2);
		Engine.objects.First (o => o.name == "Lock3").SetActive (false);
		Run ("MainMenuUIManager PlayPressed", "MainMenuUIManager ModeSelected 2");
		Assert.True (Clicked () && Active ("SelectMode"));
		Run ("MainMenuUIManager ModeSelected 1");
		Assert.True (!Active ("Lock3") && Active ("Lock4"));
	}

	[Fact]
	public void J8_PickLevel () {
		PlayerPrefs.SetInt ("level2Locked", 1);
		Assert.Contains ("popup LOCKED / To play this level, please complete the previous levels", Run ("MainMenuUIManager LevelSelected 2"));
		Run ("MainMenuUIManager LevelSelected 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelSelected"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void J9_GameStartPausesMusic () {
		// The empty line adds a frame after the load, in which the game scene's Starts run.
		Assert.Contains ("music Song1 stopped", Game (""));
	}

	[Fact]
	public void J10_PauseAndEscapeIgnoredWhilePaused () {
		string printed = Game ("key Escape");
		Assert.True (Active ("PauseCanvas") && Time.timeScale == 0f);
		Assert.Contains ("Ads: interstitial ad\nAds: video ad", printed);
		// While paused, a second Escape prints no ad.
		Assert.DoesNotContain ("Ads:", Run ("key Escape"));
		Assert.Contains ("Ads: video ad", Run ("MainGameUIManager resumeClicked", "MainGameUIManager pauseClicked"));
	}

	[Fact]
	public void J11_Resume () {
		Game ("MainGameUIManager pauseClicked", "MainGameUIManager resumeClicked");
		Assert.True (Clicked () && !Active ("PauseCanvas") && Time.timeScale == 1f);
	}

	[Fact]
	public void J12_Replay () {
		GameObject pickup = GameObject.Find ("Pickup");
		Game ("MainGameUIManager pauseClicked", "MainGameUIManager replayClicked");
		Assert.True (Clicked () && Time.timeScale == 1f && Application.loadedLevel == 1);
		Assert.NotSame (pickup, GameObject.Find ("Pickup"));
	}

	[Fact]
	public void J13_MainMenuKeepsOneMusicAndSoundPlayer () {
		// The last empty line gives the rebuilt menu a frame to run its Starts.
		Assert.Contains ("icon shown", Game ("MainGameUIManager pauseClicked", "MainGameUIManager mainMenuClicked", ""));
		Assert.True (Time.timeScale == 1f && Application.loadedLevel == 0 && Get<AudioSource> ("MusicManager").isPlaying);
		// After the menu is rebuilt, exactly one object carries each name: the kept player and no
		// second copy.
		Assert.Single (Engine.objects, o => o.name == "MusicManager");
		Assert.Single (Engine.objects, o => o.name == "SoundManager");
	}

	[Fact]
	public void J14_Camera () {
		Assert.Contains ("camera Camera2", Game ("MainGameUIManager CameraClicked"));
		Assert.False (Active ("Camera1"));
		Assert.Contains ("camera Camera1", Run ("MainGameUIManager CameraClicked"));
	}

	[Fact]
	public void J15_Handbrake () {
		// Braking at 120 per second for 1 s takes the speed gained in 1 s at 40 per second down to
		// 0. Releasing lets it rise again within 0.1 s.
		Game ("Accelerator OnPointerDownPressed", "wait 1", "MainGameUIManager OnPointerDownHandbrake", "wait 1");
		Assert.True (Car ().braked && Car ().speed == 0f);
		Run ("MainGameUIManager OnPointerUpHandbrake", "wait 0.1");
		Assert.True (!Car ().braked && Car ().speed > 0f);
	}

	[Fact]
	public void J16_SpeedometerReadsReverseAsForward () {
		Game ("Reverse OnPointerDownPressed", "wait 1");
		Assert.True (Car ().speed < 0f);
		// The needle's z equals 0.9 times the speed to three decimals, sign included.
		Assert.Equal (Car ().speed * 0.9f, GameObject.Find ("Needle").transform.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void J17_PedalsEaseBackAfterShortTapOrFull () {
		// Both pedals are pressed and released within 0.1 s; after 0.5 s each control and the
		// car's input are back at 0.
		Game ("Accelerator OnPointerDownPressed", "Reverse OnPointerDownPressed", "wait 0.1", "Accelerator OnPointerUpPressed", "Reverse OnPointerUpPressed", "wait 0.5");
		Assert.True (Car ().motorInputY == 0f && Get<MoveForward> ("Accelerator").input == 0f && Get<MoveBackwards> ("Reverse").input == 0f);
		Run ("Accelerator OnPointerDownPressed", "wait 1");
		Assert.True (Car ().motorInputY == 1f && Car ().speed > 0f);
		Run ("Accelerator OnPointerUpPressed", "wait 1");
		Assert.Equal (0f, Car ().motorInputY);
		Run ("Reverse OnPointerDownPressed", "wait 1");
		Assert.Equal (-1f, Car ().motorInputY);
	}

	[Fact]
	public void J18_SteeringEasesBackAfterShortTap () {
		Game ("Left OnPointerDownPressed", "Right OnPointerDownPressed", "wait 0.1", "Left OnPointerUpPressed", "Right OnPointerUpPressed", "wait 0.5");
		Assert.True (Car ().motorInputX == 0f && Get<TurnControlsLeft> ("Left").input == 0f && Get<TurnControlsRight> ("Right").input == 0f);
		Run ("Accelerator OnPointerDownPressed", "Left OnPointerDownPressed", "wait 1");
		Assert.Equal (-1f, Car ().motorInputX);
		// The heading turns by motorInputX × speed × turnRate per second, so steering left while
		// moving forward makes y negative.
		Assert.True (Car ().transform.localRotation.eulerAngles.y < 0f);
		Run ("Left OnPointerUpPressed", "wait 1", "Right OnPointerDownPressed", "wait 1");
		Assert.Equal (1f, Car ().motorInputX);
	}

	[Fact]
	public void J19_SteeringSlider () {
		// A slider value of 0.75 gives axis 0.5. The trailing space stops a longer number such as
		// 0.55 from matching.
		Assert.Contains ("axis 0.5 ", Game ("SteeringSlider HandleInput 0.75"));
	}

	[Fact]
	public void J20_ControlRigActivatesChildrenAndMakesOneEventSystem () {
		Game ("");
		Assert.True (Active ("Accelerator") && Get<TouchInputModule> ("EventSystem") && Get<StandaloneInputModule> ("EventSystem"));
		// The extra rig is added after the first one has run. The following frame runs its Start,
		// and only one EventSystem object may remain.
		new GameObject ("Rig2").AddComponent<UnityStandardAssets.CrossPlatformInput.MobileControlRig> ();
		Run ("");
		Assert.Single (Engine.objects, o => o.GetComponent<EventSystem> () != null);
	}

	[Fact]
	public void J21_MusicReplaysAndChanges () {
		AudioSource music = Get<AudioSource> ("MusicManager");
		// Thirty-one seconds is past Song1's 30 s length, so still playing Song1 means the manager
		// restarted it.
		Run ("wait 31");
		Assert.True (music.isPlaying && music.clip.name == "Song1");
		Assert.Contains ("music Song2 playing", Run ("MusicManager changeMusic"));
		Assert.Contains ("music Song1 playing", Run ("MusicManager changeMusic"));
		Assert.Contains ("stopped", Run ("MusicManager pauseMusic"));
		Assert.Contains ("playing", Run ("MusicManager resumeMusic"));
	}

	[Fact]
	public void J22_ClickSoundRestarts () {
		// The check comes more than 0.2 s after the first play. It passes only because the second
		// playSound resets the clip's end time.
		Run ("SoundManager playSound", "wait 0.1", "SoundManager playSound", "wait 0.15");
		Assert.True (Clicked ());
		Run ("wait 0.1");
		Assert.False (Clicked ());
	}
}
