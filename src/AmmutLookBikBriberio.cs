/*
 * On exit, maps the game state to a suffix and starts the matching AmmutLookBik_ sequence. Only
 * DefeatedMercsWandering and MeetingMercsPart2 set one; any other state leaves it empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutLookBikBriberio : DefaultEventSequence {
	IEnumerator decide(){
		yield return null;
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit(){
		string state = string.Empty;
		 switch(GlobalVariablesHolder.Instance.CurrentLateroursState.ToString())
		{
		case "DefeatedMercsWandering":
			state = "Downtime";
			break;
			
		case "MeetingMercsPart2":
			
			state = "OnBriberioAfterHiJackBeforeBattleOnBridge";
			
			break;
			

			
			
			
		}
		
		SequenceController.Instance.StartSequence("AmmutLookBik_"+state);
	}
}
