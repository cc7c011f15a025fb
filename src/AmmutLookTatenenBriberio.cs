/*
 * On exit, maps the game state to a suffix and starts the matching AmmutLookTatenen_ sequence,
 * using the bare prefix for any state not listed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutLookTatenenBriberio : DefaultEventSequence {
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
		// If the fire has not started, this case sets no suffix.
		case "Default":
			
			if(ObjectstatesBriberio.Instance.fireStarted)
			{
				if(GameObject.Find("Tatenen").transform.position.z < -299)
					state = "DuringFireTatTrapped";
				else
					state = "DuringFireTatFreed";
			}
			break;
			
			
		case "DefeatedMercsWandering":
			state = "Downtime";
			break;
		
		case "TalkTatenenAfterFire":
			
			// Here the player's x decides, not Tatenen's: above 75 picks BeforeRedAlert.
			if(AO.player.transform.position.x > 75)
				state = "BeforeRedAlert";
			else
				state = "AfterRedAlert";
			break;
			
			
		case "MeetingMercsPart2":

			state = "OnBriberioAfterHiJackBeforeBattleOnBridge";
			
			break;
			
			
		}
		
		SequenceController.Instance.StartSequence("AmmutLookTatenen_"+state);
	}
}
