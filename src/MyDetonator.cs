/*
 * Spawns the assigned explosion prefab at explosionposition and sets its detail level.
 */
using UnityEngine;

public class MyDetonator : MonoBehaviour {

	public GameObject currentDetonator;
	public Vector3 explosionposition;
	private float explosionLife = 5.0f;
	private float detailLevel   = 1.0f;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void makeExplosion () 
	{
		// create or instantiate a explosion.
		SpawnExplosion();
	}
	
	void SpawnExplosion()
	{
		// Each call makes a new instance, which the delayed Destroy removes after explosionLife
		// seconds (5).
		GameObject DT=(GameObject)Instantiate(currentDetonator,explosionposition,Quaternion.identity);
		Detonator detonatorObj=(Detonator)DT.GetComponent("Detonator");
		detonatorObj.detail=detailLevel;
		Destroy(DT,explosionLife);
	}
}
