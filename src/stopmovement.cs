using UnityEngine;

public class stopmovement : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame. Only y is forced to 0, while x and z are kept.
		if(GameObject.Find("PlayerSetup").transform.position.y != 0)
		{
			GameObject.Find("PlayerSetup").transform.position=new Vector3(GameObject.Find("PlayerSetup").transform.position.x,0f,GameObject.Find("PlayerSetup").transform.position.z);
		}
	}
}
