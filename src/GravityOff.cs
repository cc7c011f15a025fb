using UnityEngine;
using System.Collections;

/// <summary>
/// Event sequence that switches ship gravity off: sets the floating flag, floats the crew and loose
/// props, and blocks the elevator until gravity returns.
/// </summary>
public class GravityOff: DefaultEventSequence {
	
	public IEnumerator TurnOff()
	{ 
		// Set before the first wait so any check of floating made during the sequence already sees
		// gravity as off.
		ObjectstatesBriberio.Instance.floating = true; 
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		// The camera pan to the control-room area and the fire colour change only happen in the
		// Default state; in other states the camera is left where it is.
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default){
			yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(700,-536),1.0f));
			if (ObjectstatesBriberio.Instance.fireStarted == true){
				AO.controlcenter.GetComponent<BriberioFunctions>().TurnFireBlue();
			}
		}

		
		AO.PlayAudioClip("Sounds/Briberio/GravityOffSound");
		
		// Must run before the fixed list below, since it decides from the boot flag whether the
		// player character floats too.
		CheckAmmutMagBootsGravityOff();
		
				
		FloatObject("Tatenen");
		AO.Instance.PlayCharacterAnim(GameObject.Find("Tatenen"), "TatenenRight");
		FloatObject("Bik");
		FloatObject("Bucket");
		FloatObject("BreadSliceTatenenTable");
		// The mop is floated only while its sprite translator is enabled; otherwise it is left
		// alone.
		if (GameObject.Find("mop").GetComponent<SpriteTranslator>().enabled){
			FloatObject("mop");
		}
		
		// Gives the float animations three seconds to play before the walk animations are frozen.
		yield return new WaitForSeconds(3.0f);

		// A player wearing boots keeps walking, so only a floating player has the walk animation
		// stopped.
		if (ObjectstatesBriberio.Instance.gravityBootsOn == false) { 
			AO.player.GetComponent<SpriteAnimationTranslator>().StopAnimation();
		}
		
		GameObject.Find("Tatenen").GetComponent<SpriteAnimationTranslator>().StopAnimation();
		yield return null;
		
		
		
		
		// Mirrors the pan above: the camera is handed back only if it was moved away.
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default){
			yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1.0f));	
		}
		
		//TriggerColliderBlockElevatorDuringGravOff collider turned on during gravity off to block player from taking elevator to get magBoots.
		AO.TurnOnTriggerCollider("BlockElevatorDuringGravOff");
		
		//if the elevator isn't already on
		if(AO.GetObjectState("ElevatorTop") != 2){	
			// State 3 is written only when the elevator is not already in state 2, so an elevator
			// already on keeps its state.
			AO.SetObjectState("ElevatorTop", 3);
		}
		
		
	
	}
	
	/// <summary>
	/// With boots off, the player floats: walking and camera follow are disabled, the extinguisher
	/// becomes unpickable and the lift controls are set to state 2. With boots on, nothing changes.
	/// </summary>
	public void CheckAmmutMagBootsGravityOff(){
		if (ObjectstatesBriberio.Instance.gravityBootsOn == false) {
			
			
			AO.Instance.DisablePlayerCharacterWalking();
			// The mask variant of the facing animation is chosen so the floating sprite matches
			// what the player wears.
			if (ObjectstatesBriberio.Instance.hasOxyGenMaskOn == true){
				AO.Instance.PlayCharacterAnim(AO.player, "AmmutRightMask");
			}else{
				AO.Instance.PlayCharacterAnim(AO.player, "AmmutRight");
			}
			
			FloatObject("Ammut");
			
			
			AO.Instance.DisableCameraFollow();		
			AO.SetObjectState("FireExtinguisher", 2);
			// Clearing the tag stops the extinguisher being treated as a pickup while gravity is
			// off; GravityOn restores the Pickup tag.
			GameObject.Find("FireExtinguisher").tag = "Untagged";
			
			//if the fire is still burning, the user can't turn off gravity controls
			AO.SetObjectState("LiftControlsBottom", 2);
		}	
	}
	
	/// <summary>
	/// Throws if the named object or its Floating component is absent from the scene.
	/// </summary>
	void FloatObject(string objName)
	{
		GameObject.Find(objName).GetComponent<Floating>().BeginFloating();	
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
		
	}

}
