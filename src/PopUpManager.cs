/*
 * Keeps the two popup panels and the heading and message texts, and turns either panel on on
 * request.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {

	public GameObject popUp, quitPopUp;
	public Text popUpHeadingText, popUpMessageText;

	public void DisplayPopUp(){
		popUp.SetActive (true);
	}

	public void displayApplicationQuitPopup(){
		quitPopUp.SetActive (true);
	}
}
