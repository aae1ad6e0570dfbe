/*
 * Serializable holder for one level's target score, time limit and start marker.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo {
	
	public int targetScore;
	public int timeLimit;
	public GameObject randomPoistion;


	void Start () {
	
	}
	
	void Update () {
	
	}

}
