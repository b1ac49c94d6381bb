/*
 * Keeps one music player alive across scenes. Whenever the AudioSource is not playing, Update
 * starts songs[currentSong] again. changeMusic moves to the next song with wraparound, and
 * pause/resume switch the AudioSource off and on.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public AudioClip[] songs;
	public int currentSong;
	// Use this for initialization

	private static MusicManager instance = null;

	/// <summary>
	/// A copy that comes with a later scene destroys itself, so the first instance and its playback
	/// survive.
	/// </summary>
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
		if (!GetComponent<AudioSource> ().isPlaying) {
			// Update never advances currentSong, so a finished song restarts until changeMusic
			// runs. The modulo folds an out-of-range index: 5 with 3 songs plays song 2.
			currentSong%=songs.Length;
			GetComponent<AudioSource>().clip=songs[currentSong];
			GetComponent<AudioSource>().Play();
		}
	}
	
	void OnDestroy() {
		if(instance == this) {
			instance = null;
		}
	}

	public void pauseMusic(){
		gameObject.GetComponent<AudioSource> ().enabled = false;
	}

	public void resumeMusic(){
		gameObject.GetComponent<AudioSource> ().enabled = true;
	}

	public void changeMusic(){
		GetComponent<AudioSource>().Stop();
		// With 3 songs, index 2 wraps to 0.
		if(currentSong<songs.Length-1){
			currentSong++;
		}
		else{
			currentSong=0;
		}
			GetComponent<AudioSource>().clip=songs[currentSong];
			GetComponent<AudioSource>().Play();
	}
}
