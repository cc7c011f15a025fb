using UnityEngine;
using System.Collections;

public class TryHideDesk : DefaultEventSequence
{
	IEnumerator check(){
		yield return null;
	}
	
	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	/// <summary>
	/// Starts the hide sequence only from inside a box around the desk; anywhere else asks the
	/// player to get closer.
	/// </summary>
	public override void AfterExit ()
	{
		Vector3 pos = AO.player.transform.position;

		// The box is x strictly between 14206 and 14305, with z above -67.
		if(pos.x > 14206 && pos.x < 14305 && pos.z > -67){
			//Right next to the desk
			SequenceController.Instance.StartSequence("HideUnderDesk");
		}
		else{
			//Somewhere else
			SequenceController.Instance.StartSequence("GetCloserToHide");
		}
	}
}
