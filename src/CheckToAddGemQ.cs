/*
 * Step that offers the gem dialogue question only if the bar customer was already talked to, and
 * always records that help was asked for.
 */
using UnityEngine;
using System.Collections;

public class CheckToAddGemQ : DefaultEventSequence {
	
	IEnumerator check () {
		
		if (ObjectstatesSETCityOne.Instance.talkedToBarCustomer) {
			
			AO.dialoguebox.ActivateQuestion("gem");
			
		}
		
		ObjectstatesSETCityOne.Instance.askedhelpme=true;
		
		
		
		yield return null;
		
		
	}
	
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	
		
	}
	
}
