/*
 * Runs a level's gameplay: Start places the player setup at one of five fixed points chosen at
 * random, reads the target score and time limit from PlayerPrefs, fills in the objective text and
 * wires the blast and pause buttons. The blast button drops a charge at this object's position and
 * facing. Update pushes the charge forward while a two-second coroutine detonates it and rearms
 * the button. In game mode 2, once the objective panel is hidden, Update counts down the shared
 * timer. It ends the level as a win when the shared score reaches the target, or as a loss when
 * time runs out. Score, timer, pause and game-over flags live in StaticVariables, which other
 * scripts also change.
 */
using UnityEngine;
using System.Collections;

public class ClickListeners : MonoBehaviour
{
	public GameObject pause;
	public GameObject contorls;
	public GameObject jump;
	public Transform player;
	private GameObject btnClick;
	private GameObject GameplaySound;
	private GameObject LevelCompleteSound;
	private GameObject LevelFailSound;
	
	public GameObject playerSetup;
	public GameObject textDisplay;
	
	public GameObject BlastButton;
	public bool isBlastReady;
	
	public bool isSmallElephantMoving;
	public GameObject smallElephant;
	public float smallelephantspeed;
	
	public GameObject pauseButton;
	public GameObject PauseObject;
	public GameObject GameOverObject;
	public GameObject GameWinOBJ;
	
	public GameObject ObjectiveObj;

	public bool isHorseAnimatingJumporRearUp;
	public bool isStandAnimRunning;
	
	public int targetScore;
	public float timeLimit;
	
	public bool isBearAttacking;

	private Vector3 mainCameraActualPosition;
	#region Initialization
	
	/// <summary>
	/// Registers the screen and a top-left banner with the ad SDK before Start runs, and clears the
	/// bear flag.
	/// </summary>
	void Awake () {
		PelderixAdSdk.MelrovikAds.logScreen("SelectionScene");
		PelderixAdSdk.MelrovikAds.getBanner("GamePlay", PelderixAdSdk.MelrovikAds.BannerTopLeftPosition, false);
		isBearAttacking = false;
	}
	
	
	// Use this for initialization
	void Start () 
	{

		// The integer overload of Random.Range excludes its upper bound, so this draws 1 to 5.
		int random_starting_point = UnityEngine.Random.Range(1,6);
		switch(random_starting_point)
		{
				case 1:
							playerSetup.transform.position = new Vector3(188.1f,0,397.2f);
							break;
						case 2:
							playerSetup.transform.position = new Vector3(62.1f,0,318f);
							break;
							
						case 3:
							playerSetup.transform.position = new Vector3(82.64f,0,156f);
							break;
						case 4:
							playerSetup.transform.position = new Vector3(152.6f,0,116.5f);
							break;
						case 5:
							playerSetup.transform.position = new Vector3(126.9f,0,251.4f);
							break;
						default:
							playerSetup.transform.position = new Vector3(62.1f,0,318f);
							break;
		}
	
		// The charge waits hidden at this object's x and z at a fixed height until the blast
		// button places it again.
		smallElephant.transform.position = new Vector3(transform.position.x,4.07f,transform.position.z);
		smallElephant.SetActive(false);
	
	
	
		BlastButton.GetComponent<DialogButton>().TouchDown_Click_Event += BlastButtonClickListener;
		BlastButton.GetComponent<DialogButton>().TouchDown_Click_Event += BlastButtonUpClickListener;
		
		 isBlastReady = true;
		
		isSmallElephantMoving = false;
		
		// Missing keys read as 0. timeLimit holds whole seconds stored as an int.
		targetScore = PlayerPrefs.GetInt("targetScore");
		timeLimit = PlayerPrefs.GetInt("timeLimit");
		
		// Example: a 90 s limit shows "Score N in 01 Min, 30 Sec". A 120 s limit shows "02
		// Minutes".
		GameObject.Find("dText").GetComponent<TextMesh>().text = "Score "+targetScore+" in \n "+ToMinutesSeconds(timeLimit);
		GameObject.Find("lvno").GetComponent<TextMesh>().text = StaticVariables.currentLevel+"";
		
		// timeFloat is the shared countdown that Update lowers and shows as mm:ss.
		StaticVariables.timeFloat = timeLimit;
		
		isBlastReady=true;
		isSmallElephantMoving = false;
		smallelephantspeed = 3;
		
		GameOverObject.SetActive(false);
		GameWinOBJ.SetActive(false);
		
		pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += pauseButtonClickListener;
		pauseButton.GetComponent<DialogButton>().TouchUp_Click_Event += pauseButtonUpClickListener;

		btnClick = GameObject.Find("btnClickSound");
		GameplaySound = GameObject.Find("GameplaySound");

		if(StaticVariables.isSound)
		{
			GameplaySound.audio.Play();
		}
		
		LevelCompleteSound = GameObject.Find("LevelCompleteSound");
		LevelFailSound = GameObject.Find("LevelFailSound");
		// The pause button starts hidden. The win and fail branches in Update also hide it.
		pauseButton.SetActive(false);

		ObjectiveObj.SetActive(true);
	}
	
	

	#endregion
	
	#region Gameplay Buttons Functionality
	
	/// <summary>
	/// Waits two seconds, then detonates at wherever Update has moved the charge by then. It hides
	/// the charge and restores the flags and speed so the button works again. Deactivating this
	/// object stops the wait midway.
	/// </summary>
	IEnumerator startExplosion()
	{
		yield return new WaitForSeconds(2);
		
		// The explosion comes from the MyDetonator on CameraViewPoint, with its position set to
		// the charge first.
		GameObject.Find("CameraViewPoint").GetComponent<MyDetonator>().explosionposition = smallElephant.transform.position;
		GameObject.Find("CameraViewPoint").GetComponent<MyDetonator>().makeExplosion();
		
		if(StaticVariables.iseffects){
			GameObject.Find ("Explosion").audio.Play();
		}
	
		smallElephant.SetActive(false);
		
		isSmallElephantMoving = false;
		isBlastReady = true;
		smallelephantspeed = 3;
		
	}
	
	
	/// <summary>
	/// isBlastReady allows only one charge at a time. It stays false until startExplosion finishes.
	/// </summary>
	public void BlastButtonClickListener( GameObject Sender)
	{
		if(isBlastReady)
		{
			isBlastReady = false;
			isSmallElephantMoving = true;
			
			smallElephant.SetActive(true);
			// Copying this object's rotation makes the local-space Translate in Update push the
			// charge along the direction this object faces.
			smallElephant.transform.rotation = transform.rotation;
			
			smallElephant.transform.position = new Vector3(transform.position.x,4.07f,transform.position.z);
			
			StartCoroutine(startExplosion());
		}
	}
	
	
	public void BlastButtonUpClickListener( GameObject Sender)
	{
	}
	
	// Pausing deactivates this object, which stops the fuse; a charge still in flight gets a new
	// two-second fuse when the object is active again.
	void OnEnable()
	{
		if(isSmallElephantMoving)
			StartCoroutine(startExplosion());
	}
	
	
	/// <summary>
	/// Pressing only plays the click sound. The pause itself happens on release.
	/// </summary>
	public void pauseButtonClickListener( GameObject Sender)
	{
		if(StaticVariables.iseffects){
			btnClick.audio.Play();
		}
		
	}
	
	/// <summary>
	/// Hides the controls and stops the camera follow. It then deactivates this object, which halts
	/// its Update and coroutines, and shows the pause panel. The game_Pause check makes a repeated
	/// release do nothing.
	/// </summary>
	public void pauseButtonUpClickListener( GameObject Sender)
	{
		if(!StaticVariables.game_Pause)
		{
			pause.SetActive(false);
			contorls.SetActive(false);
			jump.SetActive(false);

			GameObject.Find("Camera").GetComponent<SmoothFollowCSharp>().enabled = false;
			this.gameObject.SetActive(false);
			
			PauseObject.SetActive(true);
			
			StaticVariables.game_Pause = true;
		}
	}
	#endregion
	
	#region Obervation Section
	// Update is called once per frame
	void Update () 
	{
		
		// The charge moves a fixed distance each frame. At 60 fps that is 18 units forward and 0.6
		// down per second.
		if(isSmallElephantMoving && !StaticVariables.game_Pause)
		{
			smallelephantspeed -=Time.deltaTime;		
			smallElephant.transform.Translate(Vector3.forward*0.3f);
			smallElephant.transform.Translate(Vector3.down*0.01f);
		}
		
		// Restarts the music whenever it stops while sound is on, and pauses it every frame while
		// sound is off.
		if(StaticVariables.isSound && !GameplaySound.audio.isPlaying)
		{
			GameplaySound.audio.Play();
		}
		
		if(!StaticVariables.isSound)
		{
			GameplaySound.audio.Pause();
		}
		
		// The timed objective only starts once the objective panel has been closed.
		if(StaticVariables.gameMode == 2 && !ObjectiveObj.activeInHierarchy)
		{
			if(!StaticVariables.game_Pause && !StaticVariables.isGameOver)
			{
				// Winning clamps the score to the target and sets isGameOver, so neither the win
				// nor the fail branch runs again. Checking GameWinOBJ also blocks a repeat win.
				if(StaticVariables.score >= targetScore && StaticVariables.timeFloat>=0 && !GameWinOBJ.activeInHierarchy)
				{
					StaticVariables.score =targetScore;
					
					if(StaticVariables.isSound)
					{
						GameplaySound.audio.Pause();
						LevelCompleteSound.audio.Play();
					}
					
					if(textDisplay.activeInHierarchy){
						GameObject.Find("TextDisplay").SetActive(false);
					}
					GameObject.Find("Camera").GetComponent<SmoothFollowCSharp>().enabled = false;
					
					StaticVariables.isGameOver = true;
					GameWinOBJ.SetActive(true);
					animation.Stop();
					
					pauseButton.SetActive(false);
					
					// Only a win on the level just past the unlocked count saves progress. With
					// LevelsUnlocked at 3, winning level 4 saves 4, while replaying level 2
					// changes nothing.
					int numberOfLevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
					if(StaticVariables.currentLevel == numberOfLevelsUnlocked+1)
					{
						numberOfLevelsUnlocked++;
						PlayerPrefs.SetInt("LevelsUnlocked",numberOfLevelsUnlocked);
						print("Number of levels unlocked : "+PlayerPrefs.GetInt("LevelsUnlocked"));
					}
				}
			
				// The countdown can stop slightly below zero, for example 0.01 - 0.016 = -0.006.
				// ToTimerText still shows that as 00:00, and the fail check below fires in the
				// same frame.
				if(StaticVariables.timeFloat > 0f)
				{
					StaticVariables.timeFloat -= Time.deltaTime;
				}
				
				GameObject.Find("Time").GetComponent<TextMesh>().text = ToTimerText(StaticVariables.timeFloat);
			}
			
			
			// Time out with the game still running counts as a loss. A win already recorded this
			// frame sets isGameOver first, so a last-moment win takes priority.
			if((StaticVariables.timeFloat <=0f) && !StaticVariables.isGameOver)
			{
				StaticVariables.isGameOver = true;
				pauseButton.SetActive(false);
				if(StaticVariables.isSound)
				{
					GameplaySound.audio.Pause();
					LevelFailSound.audio.Play();
				}
				GameObject.Find("Camera").GetComponent<SmoothFollowCSharp>().enabled = false;
				animation.Stop();

				GameOverObject.SetActive(true);
			}
		}
		
		if(isSmallElephantMoving && !StaticVariables.game_Pause)
		{
			smallelephantspeed -=Time.deltaTime;
		}
		
		
		if(StaticVariables.game_Pause && StaticVariables.isGameOver)
		{
			animation.Stop();
		}
		
		if(StaticVariables.isHorseDead)
		{
			GameObject.Find("gameplay").audio.Pause();
		}
		
		if(Input.GetKeyDown("space"))
		{
		}
		if(Input.GetKeyUp("space"))
		{
			StaticVariables.isBullJumping = false;
		}
	}
	#endregion
	
	#region Timer Section
	
	/// <summary>
	/// Seconds to mm:ss with the fraction dropped. For example, 125.7 becomes 2 minutes and 5.7
	/// seconds, shown as "02:05".
	/// </summary>
	string ToTimerText(float seconds)
	{
	    float sec = seconds % 60;
	    int min = (int)(seconds / 60);
	
		return ToDualDigit(min) + ":" + ToDualDigit((int)sec);
	}
	
	/// <summary>
	/// Whole minutes read like "05 Minutes" for 300 s. Anything else reads like "01 Min, 30 Sec"
	/// for 90 s.
	/// </summary>
	string ToMinutesSeconds(float seconds)
	{
	    float sec = seconds % 60;
	    int min = (int)(seconds / 60);
	
		// Seconds are compared after truncation, so 120.5 s counts as whole minutes and reads "02
		// Minutes".
		if(!(ToDualDigit((int)sec).Equals("00")))
		{
			return ToDualDigit(min) + " Min, " + ToDualDigit((int)sec) + " Sec";
		}
		else
		{
			return ToDualDigit(min) + " Minutes";
		}
	}
	
	/// <summary>
	/// Only values below 10 get a leading zero. A value of 125 is shown as "125".
	/// </summary>
	string ToDualDigit(int value)
	{
	    if(value < 10)
	    {
	        return "0"+value;
	    }
	
	    return "" + value;
	}
	
	#endregion

	/// <summary>
	/// Passes the quit event on to the ad SDK.
	/// </summary>
	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");  

		PelderixAdSdk.MelrovikAds.onApplicationQuit();
	}
}
