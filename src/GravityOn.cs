using UnityEngine;
using System.Collections;

/// <summary>
/// Event sequence that restores gravity, undoing what GravityOff set: floating flag, floating
/// objects, elevator block and elevator state.
/// </summary>
public class GravityOn: DefaultEventSequence {
	
	IEnumerator TurnOn()
	{
		ObjectstatesBriberio.Instance.floating = false;
		
		
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default){
			// Same camera position and duration as GravityOff, so the on and off events frame the
			// same view.
			yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(700,-536),1.0f));
			if (ObjectstatesBriberio.Instance.fireStarted == true){
				AO.controlcenter.GetComponent<BriberioFunctions>().TurnFireRed();
			}
		}
		
		AO.PlayAudioClip("Sounds/Briberio/GravityOnSound");
		
		// Runs before the fixed list so the player character is landed together with the other
		// characters.
		CheckIfAmmutIsFloataingGravityOn();
		
		StopObjectfloating("Tatenen");
		StopObjectfloating("BreadSliceTatenenTable");
		StopObjectfloating("Bucket");
		StopObjectfloating("Bik");
		if (GameObject.Find("mop").GetComponent<SpriteTranslator>().enabled){
			StopObjectfloating("mop");
		}
		yield return null;
		
		// In the Default state, the camera holds two seconds on the landing before returning; in other
		// states it snaps back at once with zero duration.
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default){
			yield return new WaitForSeconds(2.0f);
			yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1.0f));	
		}else{
			yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(0.0f));	
		}
		
		//TriggerColliderBlockElevatorDuringGravOff collider turned on during gravity off to block player from taking elevator to get magBoots.
		AO.TurnOffTriggerCollider("BlockElevatorDuringGravOff");
		
		//if the elevator isn't already on
		if(AO.GetObjectState("ElevatorTop") != 2){	
			// Resets the elevator to state 1 unless it is already in state 2, undoing the state 3
			// GravityOff set.
			AO.SetObjectState("ElevatorTop", 1);
		}
		
		
	}
	
	void StopObjectfloating(string objName)
	{
		GameObject.Find(objName).GetComponent<Floating>().StopFloating();	
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
		
	}
	
	//called in TurnOn
	public void CheckIfAmmutIsFloataingGravityOn() {
		// Decides by the player's Floating component rather than the boot flag, so a player who
		// put boots on mid-float is still landed and re-enabled.
		if (AO.player.GetComponent<Floating>().pubIsFloating == true) {
			StopObjectfloating("Ammut");
			AO.Instance.EnablePlayerCharacterWalking();
			AO.SetObjectState("FireExtinguisher", 1);
			// Restores the tag that GravityOff cleared, making the extinguisher a pickup again.
			GameObject.Find("FireExtinguisher").tag = "Pickup";
			
			
			AO.SetObjectState("LiftControlsBottom", 1);
			
		}	

	}

	
}
