using UnityEngine;
using System.Collections;

public class TalkTalandraState3 : DefaultEventSequence
{
	IEnumerator decide(){
		yield return null;
	}
	
	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	/// <summary>
	/// Chooses one of two follow-up conversations from the player's depth in the scene.
	/// </summary>
	public override void AfterExit ()
	{
		//Transition to different convs depending on where player is
		string tempseq = string.Empty;
		// Below z 1111 counts as the street; anything at or above it counts as the window.
		if(AO.player.transform.position.z < 1111){
			tempseq = "AmmutTalkTalandraST3Street";
		}
		else{
			tempseq = "AmmutTalkTalandraST3Window";
		}
		SequenceController.Instance.StartSequence(tempseq);
	}
}
