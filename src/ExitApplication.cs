using UnityEngine;

public class ExitApplication : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The back key quits only while UpScrollBar.counter is zero.
		if (Input.GetKeyDown (KeyCode.Escape) && UpScrollBar.counter == 0) { 
			Debug.Log ("quit");
			Application.Quit();
		}
	
	}
}
