using UnityEngine;
using System.Collections;


/// <summary>
/// Sequence run when talking to Tatenen; the real choice of scene happens after the sequence exits,
/// keyed on the current Briberio state.
/// </summary>
public class BikTalkTatenen : DefaultEventSequence {	
	
	private IEnumerator decide(){
		
		yield return null;
		
	}
	
	public override IEnumerator SequenceEnd(){
		

		
		yield return null;
	}
	
	public override void AfterExit() {
		StartCoroutine(decideafterseq());
	}
	
	/// <summary>
	/// Any Briberio state not listed here does nothing.
	/// </summary>
	private IEnumerator decideafterseq(){
		
		switch(GlobalVariablesHolder.Instance.CurrentLateroursState){
			
		case GlobalVariablesHolder.BriberioState.BikBeforeBrownieParty:
			AO.MouseWaitIcon(true);
			
			// Set before the walk so the flag holds even if the scene is left midway.
			ObjectstatesBriberio.Instance.talkedToTatenenAlreadyBikBeforeBrownie = true;
			
			// Bik walks to the same spot in both talk states so he faces Tatenen from the left.
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2 (622, -516)));
				
			yield return null;
			
			AO.Instance.Face("Bik", AO.FacingDir.Right);
				
			AO.MouseWaitIcon(false);
								
			AO.dialoguebox.startoverlay("Tatenen","start");
			
			break;
			
		case GlobalVariablesHolder.BriberioState.BikBriberioGotoSET:
			AO.MouseWaitIcon(true);
			
			
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2 (622, -516)));
				
			yield return null;
			
			AO.Instance.Face("Bik", AO.FacingDir.Right);
				
			AO.MouseWaitIcon(false);
								
			AO.dialoguebox.startoverlay("Tatenen","page2Start");
			
			break;
			
		case GlobalVariablesHolder.BriberioState.AfterEscape:
			// Holding the plasma coupling means repairs are still under way.
			if(Inventory.Instance.InventoryContains("PlasmaCoupling")){
				SequenceController.Instance.StartSequence("TalkTatDuringRepairSeq");	
			} else {
				SequenceController.Instance.StartSequence("TalkTatAfterInstallingInfusers");
			}
			break;
		}
				
		
	}
	
}
