/*
 * Holds game state in static fields shared by the menu, dialog and gameplay scripts, so values
 * persist across scene reloads within one run.
 */
using UnityEngine;

public class StaticVariables
{
	public static int score=0;
	public static bool isSound=true;
	public static bool isGameOver;
	public static bool isHorseMoving;
	public static bool issetting=true;

	public static float xpos;
	public static float ypos;
	public static float zpos;
	public static int currentLevel=0;

	public static int mScore=0;
	public static int mHealth = 100;
	public static bool isHorseDead = false;
	public static bool soundsEnabled = true;
	public static int score_increment=5;
	public static int gameMode=2;
	public static float timeFloat= 60;
	public static bool iseffects=true;
	public static bool game_Pause=false;
	public static bool isBullJumping=false;
	public static int hurdlecrossed =0;
	public static bool hurdleTouched = false;

	void Start()
	{
		
		isGameOver = false;
	}

	/// <summary>
	/// Restores the per-round values, for example timeFloat back to 60 and mHealth to 100. It
	/// leaves currentLevel, the saved position, isGameOver, isSound, iseffects and gameMode
	/// untouched.
	/// </summary>
	public static void resetValues()
	{
					timeFloat=60;
					score=0;		
					hurdlecrossed =0;
					isHorseMoving=false;
					soundsEnabled=true;
					mScore=0;
					mHealth = 100;
					isHorseDead = false;
					score_increment=5;
					game_Pause=false;
					isBullJumping=false;
		             hurdleTouched = false;
					
	}
	
}
