/*
 * Handles the rate prompt's two buttons. Both play the click sound on touch down, and on touch up
 * both close the prompt and re-show six menu buttons. Rate also saves a flag and opens the store
 * page.
 */
using UnityEngine;

public class RateUsMenuButtons : MonoBehaviour
{

	public GameObject NotNow;
	public GameObject Rate;
	public GameObject RateUs;

	private GameObject btnClick;

	public GameObject playButton;
	public GameObject soundButton;
	public GameObject rateButton;
	public GameObject moreappButton;
	public GameObject settingButton;
	public GameObject effectsButton;
	public GameObject FBButton;
	public GameObject RateButton;
	public GameObject AchievementsButton;
	public GameObject SigninButton;

	void Start()
	{
		if(NotNow != null)
		{	
			NotNow.GetComponent<DialogButton>().TouchDown_Click_Event += NotNowClickListener;
			NotNow.GetComponent<DialogButton>().TouchUp_Click_Event += NotNowUpClickListener;	
		}

		if(Rate != null)
		{	
			Rate.GetComponent<DialogButton>().TouchDown_Click_Event += RateClickListener;
			Rate.GetComponent<DialogButton>().TouchUp_Click_Event += RateUpClickListener;	
		}

		btnClick = GameObject.Find("btnClickSound");
	}
	void NotNowClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	
	/// <summary>
	/// Not Now writes no pref; it only hides the prompt and restores the same buttons as Rate.
	/// </summary>
	void NotNowUpClickListener(GameObject sender)
	{
			RateUs.SetActive (false);

			playButton.SetActive (true);
			rateButton.SetActive (true);
			moreappButton.SetActive (true);
			settingButton.SetActive (true);

			FBButton.SetActive (true);
			RateButton.SetActive (true);
			
	}

	void RateClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	
	void RateUpClickListener(GameObject sender)
	{
		
		// The flag is saved before the store page opens, so it is recorded even if the app is then
		// left.
		PlayerPrefs.SetInt ("AlreadyRated", 1);

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.wildlife.rhinosimulator");
			RateUs.SetActive (false);
			playButton.SetActive (true);
			rateButton.SetActive (true);
			moreappButton.SetActive (true);
			settingButton.SetActive (true);

			FBButton.SetActive (true);
			RateButton.SetActive (true);

	}
}
