/*
 * Scene state "CliffArea". Entering it starts the CliffRiver particles, hides RingNearBridge and
 * picks the boat's behaviour from its object state. ExitState restarts nothing: it turns the ring
 * back on and stops the particles, so those changes last only while this state is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteFarm_CliffArea : DefaultSceneStateClass{
	
	public State_BasteFarm_CliffArea(){
		
	}
	
	public override void SetupState (){
		stateName = "CliffArea";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
	
	public override IEnumerator ImplementState(){
		yield return null;
		
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		AO.Instance.SetNewCameraFollowConstraints(2918,1870,227,-400,true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(2896,-65));
		yield return null;
		AO.Instance.Face("Bik",AO.FacingDir.Left);

		GameObject.Find("CliffRiver").particleSystem.Play();
		AO.TurnOffSprite("RingNearBridge");

		GameObject boat = GameObject.Find("BoatOnRiver");
		// Object state 1 plays the boat animation; any other value stops it and enables its
		// Baseline component.
		if(AO.GetObjectState(boat) == 1){
			boat.animation.Play();
		}
		else{
			boat.animation.Stop();
			boat.GetComponent<Baseline>().enabled = true;
		}
	}
	public override void ExitState(){

		AO.TurnOnSprite("RingNearBridge");
		GameObject.Find("CliffRiver").particleSystem.Stop();
	}
}
