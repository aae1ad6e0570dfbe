/*
 * Shows the objective dialog with gameplay controls hidden, and the OK button brings those
 * controls back.
 */
using UnityEngine;

public class ObjectiveDialogButtons : MonoBehaviour
{

	public GameObject pause;
	public GameObject contorls;
	public GameObject jump;
	public GameObject OK;
	public GameObject objectiveDialog;

	public GameObject JumpButton;
	public GameObject BlastButton;
	public GameObject pauseButton;

	private GameObject btnClick;
	
	void Start()
	{
		pause.SetActive (false);
		contorls.SetActive (false);
		jump.SetActive (false);
		if(OK != null)
		{	
			OK.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			OK.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;	
		}
		
		btnClick = GameObject.Find("btnClickSound");
	}

	void restartClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects){
			btnClick.audio.Play();
		}
	}
	
	void restartUpClickListener(GameObject sender)
	{
		objectiveDialog.SetActive (false);
		JumpButton.SetActive (true);
		pauseButton.SetActive (true);
		// The target is read from the targetScore pref, which the win screen writes before
		// reloading; a target of 50 shows 0/50, and a missing key shows 0/0.
		GameObject.Find ("Score").GetComponent<TextMesh> ().text = "0/" + PlayerPrefs.GetInt ("targetScore");

		pause.SetActive (true);
		contorls.SetActive (true);
		jump.SetActive (true);

	}
}
