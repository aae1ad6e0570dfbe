// Stand-in for the CN Controls joystick package: CNJoystick reports the host's "drag X Y" as the
// Horizontal and Vertical axes while its object is shown.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour {
	public bool isJoyStick;

	public abstract float GetAxis(string axisName);
}

public class CNJoystick : CNAbstractController {
	/// <summary>Set by the host: x is Horizontal, y is Vertical.</summary>
	public Vector3 drag;

	public override float GetAxis(string axisName) {
		if (!gameObject.activeInHierarchy) return 0;
		return axisName == "Horizontal" ? drag.x : drag.y;
	}
}
