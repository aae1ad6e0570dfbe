/*
 * Runs a viewer for a bull model that keeps a low-poly and a normal copy in step. The OnGUI
 * buttons and slider change three pieces of state: the animation index, the playback speed and the
 * material index. Every change is pushed to both copies, including the hidden one, so toggling
 * between them shows the same clip, speed and material.
 */
using UnityEngine;

public class BullScene : MonoBehaviour {
	
	public GameObject bullLow;
	public GameObject bullHigh;
	public GUIText animationText;

	public Material material0;
	public Material material1;
	public Material material2;
	
	private int animationIndex;
	/// <summary>
	/// Clip names passed to Animator.Play, so each must match a state name in both bulls' animator
	/// controllers.
	/// </summary>
	private string[] animations =
	{
		"BullIdle",
		"BullGrazing",
		"BullSitting",
		"BullSeatIdle",
		"BullRaising",
		"BullWalking",
		"BullWalkingTurnLeft",
		"BullWalkingTurnRight",
		"BullRunning",
		"BullRunningTurnLeft",
		"BullRunningTurnRight",
		"BullPreCharge",
		"BullCharging",
		"BullRodeo",
		"BullDeath"
	};
	
	/// <summary>
	/// Kept between 0.1 and 3.0 by the slider; UpdateAnimation sets it back to 1.0 on every clip
	/// change.
	/// </summary>
	private float animationSpeed = 1.0f;
	
	/// <summary>
	/// Cycles 0..2 and selects material0..material2.
	/// </summary>
	private int materialIndex = 1;
	
	// Use this for initialization
	void Start () {
	
		// Display the first animation
		animationText.text = animations[0];
		
	}
	
	void OnGUI () {
		
		// Animation
		if(GUI.Button(new Rect(10, 10, 150, 30), "Previous animation") == true) {
			
			PreviousAnimation();
			
		} else if(GUI.Button(new Rect(10, 50, 150, 30), "Next animation") == true) {
			
			NextAnimation();
			
		}
		
		// Animation Speed
		GUI.Label (new Rect (10, 90, 120, 20), "Animation Speed:");
		// The previous value is kept so the Animators are written only when the slider actually
		// moved.
		float _lastSpeed = animationSpeed;
		animationSpeed = GUI.HorizontalSlider(new Rect(10, 110, 150, 30), animationSpeed, 0.1f, 3.0f);
		
		if(animationSpeed != _lastSpeed) {
			
			ChangeAnimationSpeed();
			
		}
		
		// Model
		if(GUI.Button(new Rect(10, 170, 100, 30), "Normal") == true) {
			
			ChangeToHighPoly();
			
		} else if(GUI.Button(new Rect(10, 210, 100, 30), "Low Poly") == true) {
			
			ChangeToLowPoly();
			
		}
		
		// Texture
		if(GUI.Button(new Rect(10, 280, 150, 30), "Previous material") == true) {
			
			PreviousMaterial();
			
		} else if(GUI.Button(new Rect(10, 320, 150, 30), "Next material") == true) {
			
			NextMaterial();
			
		}
		
	}
	
	void PreviousAnimation ()
	{
		
		// Wraps at the start, so going back from 0 lands on 14 ("BullDeath").
		animationIndex--;
		
		if(animationIndex < 0) {
			
			animationIndex = animations.Length - 1;
			
		}
		
		UpdateAnimation();
		
	}
	
	void NextAnimation ()
	{
		
		animationIndex++;
		
		// Going forward from 14 gives 15, which is past the last index, so it wraps to 0.
		if (animationIndex > animations.Length - 1) {
			
			animationIndex = 0;
			
		}
		
		UpdateAnimation();
		
	}
	
	void UpdateAnimation ()
	{
		
		// Reset animation speed
		animationSpeed = 1.0f;
		ChangeAnimationSpeed();
		
		// Get animation to play
		string _animationClip = animations[animationIndex];
		
		// Animation label
		animationText.text = _animationClip;
		
		// Play animation
		bullLow.GetComponent<Animator>().Play(_animationClip);
		// Both copies play the clip so a later model switch shows the same animation.
		bullHigh.GetComponent<Animator>().Play(_animationClip);
		
	}
	
	void ChangeAnimationSpeed ()
	{
		
		// Update animation speed
		bullLow.GetComponent<Animator>().speed = animationSpeed;
		bullHigh.GetComponent<Animator>().speed = animationSpeed;
		
	}
	
	void ChangeToHighPoly ()
	{
		
		// Only one copy is active at a time; UpdateAnimation then restarts the current clip at
		// speed 1.0.
		bullLow.SetActive(false);
		bullHigh.SetActive(true);
		
		// Update animation
		UpdateAnimation();
		
	}
	
	void ChangeToLowPoly ()
	{
		
		bullLow.SetActive(true);
		bullHigh.SetActive(false);
		
		// Update animation
		UpdateAnimation();
		
		// Update animation speed
		ChangeAnimationSpeed();
		
	}
	
	void PreviousMaterial ()
	{
		
		materialIndex--;
		
		if(materialIndex < 0) {
			
			materialIndex = 2;
			
		}
		
		UpdateMaterial();
		ChangeAnimationSpeed();
		
	}
	
	void NextMaterial ()
	{
		
		materialIndex++;
		
		if(materialIndex > 2) {
			
			materialIndex = 0;
			
		}
		
		UpdateMaterial();
		
	}

	void UpdateMaterial ()
	{
		
		Material _material = null;
		
		switch(materialIndex) {
			
		case 0:
			
			_material = material0;
			break;
			
		case 1:
			
			_material = material1;
			break;
			
		case 2:
			
			_material = material2;
			break;
			
		}
		
		// The renderer is looked up on a child named "bull", which both model hierarchies must
		// contain.
		bullLow.transform.FindChild("bull").renderer.material = _material;
		bullHigh.transform.FindChild("bull").renderer.material = _material;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
