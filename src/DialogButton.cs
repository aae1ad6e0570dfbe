using UnityEngine;

/// <summary>
/// A touch button. Touch down and up raise the events with this button's gameObject; Tagging
/// tells buttons apart, e.g. the level index.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public int Tagging;

	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;

	void OnMouseDown()
	{
		if(TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}

	void OnMouseUp()
	{
		if(TouchUp_Click_Event != null)
		{
			TouchUp_Click_Event(gameObject);
		}
	}
}
