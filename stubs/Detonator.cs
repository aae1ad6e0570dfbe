// Stand-in for the Detonator explosion package: draws nothing, prints where the explosion is.
using UnityEngine;

public class Detonator : MonoBehaviour {
	public float detail = 1.0f;

	void Start() {
		print("explosion at " + transform.position);
	}
}
