/*
 * Handles the pause panel's Main Menu, Restart and Resume buttons, each playing the click sound on
 * touch down when effects are on. Main Menu and Restart reset the score and pause flag and load a
 * scene. Resume undoes the pause in place without a reload.
 */
using UnityEngine;
using PelderixAdSdk;

public class PauseMenuButtons : MonoBehaviour
{

	public GameObject pause;
	public GameObject contorls;
	public GameObject jump;
	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject resume;
	public GameObject jumpBtn;
	public GameObject player;

	private GameObject btnClick;
	
	void Awake()
	{	
		MelrovikAds.logScreen("PauseScene");
	}
	void Start()
	{
		
		if(MainMenuButton != null)
		{	
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
		}
		
		if(restart != null)
		{	
			restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;	
		}


		if(resume != null)
		{	
			resume.GetComponent<DialogButton>().TouchDown_Click_Event += resumeClickListener;
			resume.GetComponent<DialogButton>().TouchUp_Click_Event += resumeUpClickListener;	
		}

		btnClick = GameObject.Find("btnClickSound");

	}
	
	void MainMenuClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}

	/// <summary>
	/// Unlike the win screen, leaving from pause neither changes the unlock count nor resets
	/// isGameOver.
	/// </summary>
	void MainMenuUpClickListener(GameObject sender)
	{
		
		StaticVariables.score = 0;
		StaticVariables.game_Pause = false;
	
		Application.LoadLevel ("MainMenu");
	}

	void restartClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	
	/// <summary>
	/// currentLevel is left as it is, so the reload replays the same level with the score reset.
	/// </summary>
	void restartUpClickListener(GameObject sender)
	{
		
		StaticVariables.score = 0;

		StaticVariables.game_Pause = false;
		PauseObj.SetActive (false);
		Application.LoadLevel (Application.loadedLevel);



	}

	void resumeClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	
	/// <summary>
	/// Reactivates the player, the controls and the jump button, and re-enables the camera follow
	/// script found on the object named Camera.
	/// </summary>
	void resumeUpClickListener(GameObject sender)
	{
		StaticVariables.game_Pause = false;

		jumpBtn.SetActive (true);

		PauseObj.SetActive (false);
		contorls.SetActive (true);
		jump.SetActive (true);
		pause.SetActive (true);

		player.SetActive (true);
		GameObject.Find ("Camera").GetComponent<SmoothFollowCSharp>().enabled = true;
		



	}
}
