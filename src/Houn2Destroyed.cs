/*
 * On exit, hides Houn2's sprite and collider, then runs the shared check on the Sequences object.
 */
using UnityEngine;
using System.Collections;

public class Houn2Destroyed : DefaultEventSequence {
	
	
	IEnumerator placeholder()
	{
		yield return null;
	}
	
	
	public override void AfterExit(){
		
		AO.TurnOffSpriteAndCollider("Houn2"); 
		StartCoroutine(GameObject.Find("Sequences").GetComponent<CheckIfBothHounsDestroyed>().check());	
		
	}
}
