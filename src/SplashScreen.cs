/*
 * Runs the splash screen. On start it shows the Admob banner and picks the sound button's sprite
 * from SoundManager.sound_play. Every frame it eases the two buttons toward fixed positions.
 * Clicks toggle that shared flag, which SoundManager reads each frame, or open moreGameUrl.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI; 

public class SplashScreen : MonoBehaviour {

	public GameObject moreApp_button;
	public GameObject start_button;
	public GameObject soundButton;

	public Sprite soundOn;
	public Sprite soundOff;
	public string moreGameUrl;

	private Vector3 tartgetScale;
	private Vector3 targetPosition;
	private float duration=2f;
	// Use this for initialization


	void Start () {
		tartgetScale = new Vector3(2f,2f,2f);
		targetPosition = new Vector3(0f,180f,0f);
		Admob.Instance.ShowBanner();

		if (SoundManager.sound_play == true) {
			soundButton.GetComponent<Image>().sprite =  soundOn ;
		}else{
			soundButton.GetComponent<Image>().sprite = soundOff ;
		}


	}
	
	// Update is called once per frame
	void Update () {
		ButtonAnimation ();
	}

	void ButtonAnimation(){
		// Each frame a fraction deltaTime*3 of the remaining distance is covered. At 60 fps that
		// is 3/60 = 0.05, or 5%, so the buttons slow as they near their targets.
		moreApp_button.transform.localPosition = Vector3.Lerp (moreApp_button.transform.localPosition,new Vector3(-587f,-482f,0f),Time.deltaTime*3f);
		start_button.transform.localPosition = Vector3.Lerp (start_button.transform.localPosition,new Vector3(587f,-482f,0f),Time.deltaTime*3f);
	}

	public void Sound_button_clicked(){

		// The sprite and the flag change together, so the icon matches the state SoundManager
		// applies on its next Update.
		if (SoundManager.sound_play == true) {
			soundButton.GetComponent<Image>().sprite =  soundOff ;
			SoundManager.sound_play = false;
		}else{
			soundButton.GetComponent<Image>().sprite =  soundOn ;
			SoundManager.sound_play = true;
		}

	}

	public void MoreGames_button_clicked(){
		Application.OpenURL (moreGameUrl);
	}
	
}
