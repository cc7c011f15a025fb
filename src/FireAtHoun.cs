/*
 * Each step here only waits one frame, including the coroutine started after exit.
 */
using UnityEngine;
using System.Collections;

public class FireAtHoun : DefaultEventSequence {	
	
	private IEnumerator wait(){
			
			yield return null;
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit() {
		StartCoroutine(mousewait());
		
	}
	
	private IEnumerator mousewait(){
		
		
		yield return null;
		
	}
	
}
