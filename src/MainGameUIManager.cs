/*
 * Drives the in-game HUD: each frame it turns the speedometer needle from the car's speed, copies
 * the held handbrake button into the car, and opens the pause panel on Escape. Pausing sets
 * Time.timeScale to 0. Each way out of the pause panel (resume, replay, main menu) sets it back to
 * 1 first, because the scale is global and would otherwise carry into the next scene. Music is
 * switched off at Start and switched back on only by mainMenuClicked.
 */
using UnityEngine;

public class MainGameUIManager : MonoBehaviour {

	public GameObject pickup;
	public GameObject pauseCanvas, Needle;
	public bool handbrakePressed;
	// Use this for initialization
	void Start () {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape only pauses while the panel is hidden, so pressing it again does not repeat the
		// pause and ad calls.
		if (!pauseCanvas.gameObject.activeInHierarchy) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				pauseCanvas.gameObject.SetActive(true);
				Time.timeScale = 0f;
				GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
				GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
			}
		}
		// Abs makes reversing read the same as driving forward; for example, speed 100 or -100
		// gives -90 degrees about Z.
		Needle.transform.localRotation = Quaternion.Euler (0f, 0f, Mathf.Abs (pickup.GetComponent<car> ().speed) * -0.9f);
		// handbrakePressed is set only by the pointer handlers below; writing it every frame keeps
		// car.braked in step with the button.
		if (handbrakePressed) {
			pickup.GetComponent<car>().braked = true;
		}
		if (!handbrakePressed) {
			pickup.GetComponent<car>().braked = false;
		}
	}

	public void pauseClicked(){
		pauseCanvas.gameObject.SetActive(true);
		Time.timeScale = 0f;
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}
	public void resumeClicked(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		pauseCanvas.gameObject.SetActive(false);
		Time.timeScale = 1f;
	}

	public void replayClicked(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Time.timeScale = 1f;
		// Scene 1 is the same scene the menu loads after a mode or level is chosen.
		Application.LoadLevel (1);
	}

	public void mainMenuClicked(){
		// Re-enables the AudioSource that Start disabled through pauseMusic.
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();
		Time.timeScale = 1f;
		Application.LoadLevel (0);
	}

	public void CameraClicked(){
		pickup.GetComponent<car> ().CameraSwitch ();
	}
	public void OnPointerDownHandbrake(){
		handbrakePressed = true;
	}
	
	public void OnPointerUpHandbrake(){
		handbrakePressed = false;
	}
}
