/*
 * Moves a CharacterController from joystick input, relative to the camera, and turns a child
 * "Player" transform and a "CameraViewPoint" object toward the movement direction. Update and
 * MoveWithEvent both send input through CommonMovementMethod. That method flattens and normalizes
 * the direction, moves the controller and restarts the turning coroutine. The Start lookups must
 * succeed before the first Update runs.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(CharacterController))]
public class Controller3D : MonoBehaviour {
	public const float ROTATE_SPEED = 3F;

	public GameObject player;
	GameObject CNJoystick;
	public CNAbstractController MovementJoystick;

	public float movementSpeed = 5.0f;

	private CharacterController _characterController;
	private Transform _mainCameraTransform;
	private Transform _transformCache;
	private Transform _playerTransform;

	int animIndex = 0;

	private string[] AnimationClipsIdle;
		private string[] AnimationClipsWalk;

		private GameObject CNJoystickMovementObj;
	
	void Start()
	{
		_characterController = GetComponent<CharacterController>();
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_transformCache = GetComponent<Transform>();
		// The child must be named "Player"; it is rotated and animated, while the root object
		// carries the CharacterController.
		_playerTransform = _transformCache.FindChild("Player");

		AnimationClipsIdle = new string[6]{
			"Idle", "Idle", "Idle", "Idle", "Idle","Idle"
		};
		AnimationClipsWalk = new string[2]{
			"Walk", "Run"
		};


		CNJoystickMovementObj = GameObject.Find ("CNJoystickMovement");
	}
	
	public void runIdleAnim(){
		_playerTransform.animation.Play(AnimationClipsIdle[animIndex]);
				// The index advances after playing and wraps to 1, not 0, so index 0 is used only
				// on the first call.
				animIndex++;
				if (animIndex > 5) animIndex = 1;
	}
	
	public void runWalkAnim(int walkClipIndex){
		// walkClipIndex must be 0 (Walk) or 1 (Run).
		_playerTransform.animation.Play(AnimationClipsWalk[walkClipIndex]);
	}


	void Update()
	{
		Vector3 movement = new Vector3(
			MovementJoystick.GetAxis ("Horizontal"), 
			0, 
			MovementJoystick.GetAxis ("Vertical"));

		CommonMovementMethod (movement);

		// In joystick mode the view point's yaw is snapped to the player's yaw each frame.
		if(CNJoystickMovementObj.GetComponent<CNAbstractController>().isJoyStick && player.activeInHierarchy)
		{
					GameObject cameraViewPoint = GameObject.Find("CameraViewPoint");
					cameraViewPoint.transform.eulerAngles = new Vector3(0,player.transform.eulerAngles.y,0); 
		}
	}

	void MoveWithEvent (Vector3 inputMovement)
	{
		// Input x and y become world-plane x and z.
		Vector3 movement = new Vector3(
			inputMovement.x, 
			0, 
			inputMovement.y);
		
		CommonMovementMethod (movement);
	}

	void CommonMovementMethod (Vector3 movement)
	{
		movement = _mainCameraTransform.TransformDirection(movement);
		// Dropping y keeps a tilted camera from pushing the character up or down. Normalizing then
		// gives the same speed at any stick deflection, while a zero vector stays zero.
		movement.y = 0;
		movement.Normalize();
		
		_characterController.Move(movement * movementSpeed * Time.deltaTime);
		
		FaceDirection(movement);
	}
	
	public void FaceDirection (Vector3 direction)
	{
		StopCoroutine("RotateCoroutine");
		// The string form lets StopCoroutine find the running instance. Because this runs every
		// frame from Update, each call usually performs one Lerp step before being restarted.
		StartCoroutine("RotateCoroutine", direction);
	}

	IEnumerator RotateCoroutine (Vector3 direction)
	{
		if(direction == Vector3.zero) { yield break; }
		Quaternion lookRotation = Quaternion.LookRotation(direction);
		
		do {

			// At 60 fps the Lerp factor is about 0.0167 × 3 ≈ 0.05, so each frame covers about 5%
			// of the remaining angle.
			_playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, Time.deltaTime * ROTATE_SPEED);
			GameObject.Find ("CameraViewPoint").transform.rotation = Quaternion.Lerp (GameObject.Find ("CameraViewPoint").transform.rotation, lookRotation, Time.deltaTime * ROTATE_SPEED);
			
			yield return null;
		} while (((direction - _playerTransform.forward).sqrMagnitude > 0.2F) );
	}
}
