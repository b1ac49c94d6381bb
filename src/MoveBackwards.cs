using UnityEngine;

public class MoveBackwards : MonoBehaviour {
	public GameObject car;
	public float input;
	bool pressed,moveBack;
	float sensitivity=3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Holding the pedal ramps input up by 3 per second, reaching full reverse in about 0.33 s.
		// The value sent to the car is negated.
		if (pressed) {
			input += Time.deltaTime*sensitivity;
			this.car.GetComponent<car>().motorInputY =-input;
		}
		// After release, moveBack ramps input down to 0.
		if (!Input.GetMouseButtonUp (0) && !pressed && moveBack) {
			input-=Time.deltaTime*sensitivity;
			this.car.GetComponent<car>().motorInputY=-input;
		}
		if (input>1f) {
			input=1f;
			this.car.GetComponent<car>().motorInputY=-1f;
		}
		
		if (input<0f) {
			input=0f;
			moveBack=false;
			this.car.GetComponent<car>().motorInputY=0f;
		}
	}
	public void OnPointerDownPressed(){
		pressed=true;
	}
	
	public void OnPointerUpPressed(){
		pressed=false;
		moveBack=true;
	}
}
