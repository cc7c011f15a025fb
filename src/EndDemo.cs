/*
 * Ends the demo: closes the dialogue, sets red alert to 29 and the demo-over flag, and turns the
 * nav computer's red alert off. If the sandwich wasn't eaten, the extended ending runs.
 */
using UnityEngine;
using System.Collections;

public class EndDemo : DefaultEventSequence {
	
	private IEnumerator ending(){
		AO.dialoguebox.ForceEnd();
		
		ObjectstatesBriberio.Instance.redalert=29;
		ObjectstatesBriberio.Instance.demoOver=true;
		
		AO.Instance.StartCoroutine(GameObject.Find("NavBak").GetComponent<ComputerSystem>().Redalert(false));
		
		yield return null;
	}
	
	private IEnumerator Decide(){
		
		if(!ObjectstatesBriberio.Instance.eatenSandwich){
			StartCoroutine(SequenceController.Instance.StartInnerSequence("EndDemoExtended"));
		}
		
		yield return null;
	}
	
	
}
