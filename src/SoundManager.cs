/*
 * Keeps one audio object alive across scene loads. Every frame it mirrors the static sound_play
 * flag onto its own AudioSource and onto the sources of two scene objects found by name.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static bool sound_play=true;

	public SoundManager() {
	}

	private static SoundManager instance;

	public static SoundManager Instance {
		get {
			return instance;
		}
	}

	void Awake() {

		// Any later copy destroys its whole GameObject and returns, so instance keeps pointing at
		// the first one.
		if (instance != null && instance != this) { 
			
			Destroy(gameObject);
			return;
			
		} else {
			instance = this; 
		}              
		
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		
	}

	void Update () {

		if (sound_play == true) {
			GameObject.Find("Audio Source For Button click").GetComponent<AudioSource>().enabled = true;
			GameObject.Find("Audio Source For tool button click").GetComponent<AudioSource>().enabled = true;
			
			// The source starts only when it is not already playing, so the track is not started
			// again every frame.
			if (!gameObject.GetComponent<AudioSource>().isPlaying) {
				gameObject.GetComponent<AudioSource>().Play();
			}
		} else {
			GameObject.Find("Audio Source For Button click").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("Audio Source For tool button click").GetComponent<AudioSource>().enabled = false;
			
			gameObject.GetComponent<AudioSource>().Pause();
		}
	}




}
