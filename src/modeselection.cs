using UnityEngine;

public class modeselection : MonoBehaviour {
	public GameObject FreeMode;
	public GameObject ChallengeMode;
	
	// Use this for initialization
	void Start () {
		if (StaticVariables.soundsEnabled == false)
		{
			GameObject.Find("mm").audio.Pause();
		}
		if (StaticVariables.soundsEnabled == true)
		{
			GameObject.Find("mm").audio.Play();
		}
		
		
		// Touch down stores the mode and plays the click, and touch up only loads LevelSelection, so
		// the mode is already set when the scene changes.
		FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
		FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;
		ChallengeMode.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeModeClickListener;
		ChallengeMode.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeModeUpClickListener;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is read here as the Android Back key. On other platforms this does nothing.
		if (Input.GetKeyDown(KeyCode.Escape)&& (Application.platform == RuntimePlatform.Android))
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	private void FreeModeClickListener(GameObject sender){
		StaticVariables.gameMode=1;
		GameObject.Find("button").audio.Play();
	}
	private void FreeModeUpClickListener(GameObject sender){
		Application.LoadLevel("LevelSelection");
	}
	private void ChallengeModeClickListener(GameObject sender){
		StaticVariables.gameMode=2;
		GameObject.Find("button").audio.Play();
	}
	private void ChallengeModeUpClickListener(GameObject sender){
		Application.LoadLevel("LevelSelection");
	}
}
