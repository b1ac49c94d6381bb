/*
 * Runs the menu screens by switching the mainMenu, selectMode and selectLevel panels from button
 * handlers, and asks PopupManager for a quit popup on Escape while the main panel is active. Mode
 * 0 is saved to PlayerPrefs and loads scene 1 at once. Mode 1 is saved, then the level panel opens
 * and its lock icons are refreshed. Levels are gated by PlayerPrefs keys of the form "level" +
 * number + "Locked". An unlocked choice is saved as "levelSelected" before scene 1 loads. Sound,
 * ad and popup objects are looked up by name on every call.
 */
using UnityEngine;

public class MainMenuUIManager : MonoBehaviour {

	public GameObject mainMenu ,selectMode,selectLevel;
	public GameObject[] levelLock;
	// Use this for initialization
	void Start () {
		mainMenu.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (mainMenu.activeInHierarchy) {
				GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();				
			}
		}
	}
	
	public void MoreGamesPressed(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
		
	}
	
	public void AppOfTheDayPressed(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// A video ad is shown if any of the three providers reports one; otherwise an interstitial
		// is requested and a "Sorry" popup is filled in.
		if(GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>()._isChartboostHasRewardedVideo() || GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().isLeadboltVideoAvailable() || GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().isUnityAdsVideoAvailable()){
			GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
		}
		else{
			GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
			
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text="Sorry";
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text="No Game Available. Please try again later!";
		}
	}
	
	public void RateUsPressed(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showRateUs();
	}

	public void PlayPressed(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().hideCPIcon ();
		mainMenu.gameObject.SetActive (false);
		selectMode.gameObject.SetActive (true);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	/// <summary>
	/// Values of num other than 0 and 1 only play the click sound.
	/// </summary>
	public void ModeSelected(int num){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		//stunt Mode
		if (num == 0) {
			PlayerPrefs.SetInt ("modeSelected", 0);
			PlayerPrefs.Save ();
			Application.LoadLevel (1);
		} else if (num == 1) {
			//time trial mode
			PlayerPrefs.SetInt ("modeSelected", 1);
			PlayerPrefs.Save ();
			selectMode.gameObject.SetActive (false);
			selectLevel.gameObject.SetActive (true);
			CheckLevelStatus();
		}
	}

	public void CheckLevelStatus(){
		// i runs from 1 to 10, so levelLock needs at least 10 entries, with element i-1 for level
		// i. An unset key reads as 0 and hides the lock. Any value other than 0 or 1 leaves the
		// icon as it was.
		for(int i=1;i<11;i++){
			if(PlayerPrefs.GetInt("level"+i+"Locked")==0){
				levelLock[i-1].gameObject.SetActive(false);
				Debug.Log(PlayerPrefs.GetInt("level10Locked"));
			}
			else if(PlayerPrefs.GetInt("level"+i+"Locked")==1){
				levelLock[i-1].gameObject.SetActive(true);
			}
		}
	}

	public void LevelSelected(int num){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		//check if the level is unlocked
		if (PlayerPrefs.GetInt ("level" + num + "Locked") == 0) {
			PlayerPrefs.SetInt ("levelSelected", num);
			PlayerPrefs.Save ();
			Application.LoadLevel (1);
		} else {
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpHeadingText.text = "LOCKED";
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpMessageText.text = "To play this level, please complete the previous levels";
		}

	}

}
