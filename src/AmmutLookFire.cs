/*
 * On exit, shows the wait cursor and picks a flames sequence. While floating it uses the
 * no-gravity one; otherwise it uses TatUp when Tatenen's z is above -295 and TatDown at or below
 * it.
 */
using UnityEngine;
using System.Collections;

public class AmmutLookFire : DefaultEventSequence {
	IEnumerator decide(){
		yield return null;
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit(){
		AO.MouseWaitIcon(true);
		if(ObjectstatesBriberio.Instance.floating)
			SequenceController.Instance.StartSequence("AmmutLookFlamesNoGrav");
		else
		{
			if(GameObject.Find ("Tatenen").transform.position.z > -295)
				SequenceController.Instance.StartSequence("AmmutLookFlamesTatUp");
			
			else
				SequenceController.Instance.StartSequence("AmmutLookFlamesTatDown");
		}
		
	}
}
