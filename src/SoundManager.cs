/*
 * A single persistent click-sound player: the same Awake check as MusicManager destroys
 * duplicates, and playSound loads soundToPlay into the AudioSource and starts it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip soundToPlay;
	// Use this for initialization

	private static SoundManager instance = null;
	
	void Awake(){
		if (instance) {
			DestroyImmediate(this.gameObject);
		}
		else {
			DontDestroyOnLoad(this.gameObject);
			instance = this;
		}
	}
	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy() {
		if(instance == this) {
			instance = null;
		}
	}

	/// <summary>
	/// Calling this again while the clip sounds restarts it from the beginning.
	/// </summary>
	public void playSound(){
		GetComponent<AudioSource> ().clip = soundToPlay;
		GetComponent<AudioSource> ().Play ();
	}

}
