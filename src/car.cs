using UnityEngine;

public class car : MonoBehaviour {

	public float motorInputX, motorInputY, speed;
	public bool braked;
	public float topSpeed = 100f, acceleration = 40f, brakeDeceleration = 120f, turnRate = 0.6f;
	public GameObject[] cameras;
	public int currentCamera;

	// Update is called once per frame
	void Update () {
		// Speed follows the pedal toward motorInputY x topSpeed (negative in reverse); the handbrake
		// brings it down to 0.
		if (braked) {
			speed = Mathf.MoveTowards (speed, 0f, brakeDeceleration * Time.deltaTime);
		} else {
			speed = Mathf.MoveTowards (speed, motorInputY * topSpeed, acceleration * Time.deltaTime);
		}
		// Steering turns the heading about y, the more the faster the pickup goes.
		transform.Rotate (0f, motorInputX * speed * turnRate * Time.deltaTime, 0f);
	}

	/// <summary>
	/// The next camera becomes the only active one, wrapping to the first after the last.
	/// </summary>
	public void CameraSwitch(){
		currentCamera = (currentCamera + 1) % cameras.Length;
		for (int i = 0; i < cameras.Length; i++) {
			cameras[i].SetActive (i == currentCamera);
		}
	}
}
