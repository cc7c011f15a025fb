/*
 * Picks which AmmutLookAmmut_ variant to play from the current game state once the sequence exits.
 * The state name is switched on as a string and mapped to a suffix. Some cases also check the
 * sandwich-puzzle flag, whether the fire has started, or Tatenen's position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutLookAmmutBriberio : DefaultEventSequence {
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

			if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle))
			{
				state = "DowntimePreSandWhichDone";
					
			}
			break;

		case "Default":
			
			if(ObjectstatesBriberio.Instance.fireStarted)
			{
				// A Tatenen z below -299 counts as trapped; -299 or above counts as freed.
				if(GameObject.Find("Tatenen").transform.position.z < -299)
					state = "DuringFireTatTrapped";
				else
					state = "DuringFireTatFreed";
			}
			else
				state = "BeforeFire";
			
			break;
			
			
		case "TalkTatenenAfterFire":
			
			if(GameObject.Find("Tatenen").transform.position.x > 75)
				state = "BeforeRedAlert";
			else
				state = "AfterRedAlert";
			break;
			
			
		case "MeetingMercsPart2":

			state = "OnBriberioAfterHiJackBeforeBattleOnBridge";
			
			break;
			
		case "HounsMonsterAreaTopLevel":
			
			state = "HounsUpOrChompers";
			
			break;
			
			
		case "HounsMonsterAreaBottomLevel":
			
			state = "HounsUpOrChompers";
			
			break;
			
		case "HounsMonsterAreaInsideTube":
			
			state = "HounsInsideTubeWithLadder";
			break;

		}
		
		// Any state not listed leaves the suffix empty, so the bare prefix "AmmutLookAmmut_" is
		// started.
		SequenceController.Instance.StartSequence("AmmutLookAmmut_"+state);
	}
}
