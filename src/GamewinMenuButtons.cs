/*
 * Runs the level-won screen. On entry it counts wins and hides the gameplay UI. Each button plays
 * a click sound on touch down and acts on touch up. Next and Main Menu raise the saved unlock
 * count, Next also stages the following level's settings before the scene reloads, and Restart
 * just reloads.
 */
using UnityEngine;
using PelderixAdSdk;

public class GamewinMenuButtons : MonoBehaviour
{

	public GameObject pause;
	public GameObject contorls;
	public GameObject jump;
	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject Next;
	public GameObject player;

	private GameObject btnClick;
	private Levels LevelsObj;
	
	void Awake()
	{	
		MelrovikAds.logScreen("GameWin");
		
		// The win counter persists across sessions. From the default 0, the first win stores 1 and
		// shows no ad, and the second stores 2 and requests an interstitial, so one is requested
		// on every even win.
		int n = PlayerPrefs.GetInt ("GameWin", 0);
		n++;
		PlayerPrefs.SetInt ("GameWin", n);
		
		if (n % 2 == 0)
					MelrovikAds.getInterestitial("GamePlay2");
	}
	void Start()
	{
		player.SetActive (false);
		pause.SetActive (false);
		contorls.SetActive (false);
		jump.SetActive (false);

		// Looked up by name, so the scene needs an object called Levels with a Levels component;
		// NextUpClickListener reads per-level data from it.
		LevelsObj = GameObject.Find("Levels").transform.GetComponent<Levels>();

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

		if(Next != null)
		{	
			Next.GetComponent<DialogButton>().TouchDown_Click_Event += NextClickListener;
			Next.GetComponent<DialogButton>().TouchUp_Click_Event += NextUpClickListener;
		}
		
		btnClick = GameObject.Find("btnClickSound");

		// On level 20 the Next button is hidden, leaving only Restart and Main Menu.
		if (StaticVariables.currentLevel == 20) {
			Next.SetActive(false);
		}

	}

	void NextClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}

	void NextUpClickListener(GameObject sender)
	{
		
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;

		int prefLevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked", 0);
		// The unlock count only advances when the won level is exactly one past it; for example,
		// level 3 with LevelsUnlocked 2 stores 3. Replaying an earlier level leaves the count
		// unchanged.
		if (StaticVariables.currentLevel == (prefLevelsUnlocked + 1)) {
			prefLevelsUnlocked++;
			PlayerPrefs.SetInt ("LevelsUnlocked", prefLevelsUnlocked);
			
			// lInfo is indexed by currentLevel before the increment, so with currentLevel 3 the
			// target, time and position come from entry 3, and currentLevel becomes 4.
			PlayerPrefs.SetInt("targetScore", LevelsObj.lInfo[StaticVariables.currentLevel].targetScore);
			PlayerPrefs.SetInt("timeLimit", LevelsObj.lInfo[StaticVariables.currentLevel].timeLimit);
			
			StaticVariables.xpos=LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.x;
			StaticVariables.ypos=LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.y;
			StaticVariables.zpos=LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.z;		
			
			StaticVariables.currentLevel++;
			
		}
		else {
			
			// Writes the same settings as the branch above without touching the unlock count.
			PlayerPrefs.SetInt("targetScore", LevelsObj.lInfo[StaticVariables.currentLevel].targetScore);
			PlayerPrefs.SetInt("timeLimit", LevelsObj.lInfo[StaticVariables.currentLevel].timeLimit);

			StaticVariables.xpos=LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.x;
			StaticVariables.ypos=LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.y;
			StaticVariables.zpos=LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.z;

			StaticVariables.currentLevel++;
			
		}	
		// Reloads the same scene rather than a per-level one, with currentLevel already advanced.
		Application.LoadLevel (Application.loadedLevel);
	}

	void MainMenuClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}

	void MainMenuUpClickListener(GameObject sender)
	{
		
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;

		int prefLevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked", 0);
		if (StaticVariables.currentLevel == (prefLevelsUnlocked + 1)) {
			prefLevelsUnlocked++;
			PlayerPrefs.SetInt ("LevelsUnlocked", prefLevelsUnlocked);		
		}
		PlayerPrefs.SetInt ("RateFromMainMenu", 1);
		Application.LoadLevel ("MainMenu");
	}

	void restartClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	
	void restartUpClickListener(GameObject sender)
	{
		
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;
		// Also clears the pause flag and hides the pause panel; currentLevel is unchanged, so the
		// same level replays.
		StaticVariables.game_Pause = false;
		PauseObj.SetActive (false);
		Application.LoadLevel (Application.loadedLevel);
	}
}
