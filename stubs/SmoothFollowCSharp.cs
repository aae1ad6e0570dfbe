// Small working replacement of the camera-follow script SmoothFollowCSharp: each LateUpdate the
// camera moves towards a point behind and above its target and faces it. The engine skips it
// while it is disabled.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 3.0f;

	void LateUpdate() {
		if (target == null) return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
}
