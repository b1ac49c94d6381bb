// Stand-in for the cross-promotion service, not a rebuild: its two calls show and hide its icon and print so.
using UnityEngine;

public class CrossPromotion : MonoBehaviour {
	public bool iconShown;

	public void showCPIcon () {
		iconShown = true;
		Debug.Log ("CrossPromotion: icon shown");
	}

	public void hideCPIcon () {
		iconShown = false;
		Debug.Log ("CrossPromotion: icon hidden");
	}
}
