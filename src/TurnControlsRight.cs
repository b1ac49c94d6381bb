using UnityEngine;

public class TurnControlsRight : MonoBehaviour {
	public GameObject car;
	public float input;
	bool pressed,stopTurn;
	float sensitivity=3f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Holding the button ramps steering up by 3 per second, reaching a full right turn in
		// about 0.33 s.
		if (pressed) {
			input += Time.deltaTime*sensitivity;
			this.car.GetComponent<car>().motorInputX =input;
		}
		// After release, stopTurn eases input back to 0. The value is clamped to 0..1 below.
		if (!pressed && !Input.GetMouseButtonUp (0) && stopTurn) {
			Debug.Log("here");
			input-=Time.deltaTime*sensitivity;
			this.car.GetComponent<car>().motorInputX=input;
		}
		if (input>1f) {
			input=1f;
			this.car.GetComponent<car>().motorInputX=1f;
		}
		
		if (input<0f) {
			input=0f;
			stopTurn=false;
			this.car.GetComponent<car>().motorInputX=0f;
		}
	}
	public void OnPointerDownPressed(){
		pressed=true;
	}
	
	public void OnPointerUpPressed(){
		pressed=false;
		stopTurn=true;
	}
}
