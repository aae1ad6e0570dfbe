/*
 * Runs the game-over screen. Awake reports the screen and requests an interstitial. It also raises
 * a saved game-over counter and requests a second interstitial when the counter is even. Start
 * hides the player and in-game controls and wires whichever buttons are assigned. Pressing a
 * button plays a click. Releasing it clears the shared score and game-over flag, then loads the
 * main menu or reloads the current level.
 */
using UnityEngine;

public class GameoverMenuButtons : MonoBehaviour {
	public GameObject pause;
	public GameObject contorls;
	public GameObject jump;
	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	private GameObject btnClick;
	public GameObject player;
	
	void Awake () {	
		PelderixAdSdk.MelrovikAds.logScreen("GameOver");
		PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay");
		// The counter defaults to 1, so the first game over saves 2, an even value that triggers
		// the extra request.
		int gameOverCount = PlayerPrefs.GetInt("GameOver",1);
		gameOverCount++;
		PlayerPrefs.SetInt("GameOver",gameOverCount);
		if(gameOverCount %2 == 0)
		{
			PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay");
		}
	}

	// Use this for initialization
	void Start () 
	{
		player.SetActive(false);
		pause.SetActive(false);
		contorls.SetActive(false);
		jump.SetActive(false);
		
		if(MainMenuButton!=null)
		{
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
		}
		
		if(restart != null)
		{
			restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;	
		}
		
		btnClick = GameObject.Find("btnClickSound");
	}
	
	void MainMenuClickListener( GameObject sender)
	{
		if(StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	void MainMenuUpClickListener( GameObject sender)
	{
		PlayerPrefs.SetInt("RateFromMainMenu",1);
		StaticVariables.score = 0;
		StaticVariables.isGameOver =false;
		Application.LoadLevel("MainMenu");
	}
	
	void restartClickListener( GameObject sender)
	{
		if(StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	/// <summary>
	/// Clearing game_Pause and hiding the pause panel before the reload lets the fresh level start
	/// unpaused.
	/// </summary>
	void restartUpClickListener( GameObject sender)
	{
		StaticVariables.score = 0;
		StaticVariables.isGameOver =false;
		StaticVariables.game_Pause = false;
		PauseObj.SetActive(false);
		Application.LoadLevel( Application.loadedLevel );
	}
}
