/*
 * Loops an idle routine on the object's legacy Animation: eat for four seconds, lie down, sleep
 * for eight, wake up, then start the sequence again.
 */
using UnityEngine;
using System.Collections;

public class RhinoAnimations : MonoBehaviour
{
	void Start ()
	{
		StartCoroutine(animationstart());
		
	}
	
	IEnumerator animationstart()
	{
		animation.Play("Idle Eating");
		
		yield return new WaitForSeconds(4.0f);
		
		animation.Play("Lie Down");
		
		yield return new WaitForSeconds(animation["Lie Down"].length);
		
		animation.Play("Sleeping");
		
		yield return new WaitForSeconds(8f);
		
		animation.Play("Wake Up");
		
		yield return new WaitForSeconds(animation["Wake Up"].length);
		
		StartCoroutine(animationstart());
		
		
	}
	
	void Update ()
	{
		
	}
}
