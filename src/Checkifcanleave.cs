/*
 * check records whether ToWindmillArea's object state is 2, and AfterExit uses that flag to start
 * either FlyBoatSuccess or canleavefail.
 */
using UnityEngine;
using System.Collections;

public class Checkifcanleave : DefaultEventSequence {

	/// <summary>
	/// Starts false and is never reset in this class, so only check can make it true.
	/// </summary>
	bool canleave = false;
	IEnumerator check(){
		yield return null;

		if(AO.GetObjectState(GameObject.Find("ToWindmillArea")) == 2){
			canleave = true;
		}
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
	
	public override void AfterExit(){
		if(canleave){
			SequenceController.Instance.StartSequence("FlyBoatSuccess");

		} else {
			SequenceController.Instance.StartSequence("canleavefail");
		}

	}
}
