/*
 * Scene state "BackWithTalandra", with saving allowed. One coroutine restores the farm layout with
 * Talandra enabled and the guards disabled, places the party, sets regular zoom and fades in the
 * wind music. The "afterOrbitingLevelBegin" sequence starts only when SaveSystemV1 reports no save
 * was loaded, so loading a save here does not replay it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteFarm_BackWithTalandra : DefaultSceneStateClass{
	
	public State_BasteFarm_BackWithTalandra(){
		
	}
	
	public override void SetupState (){
		stateName = "BackWithTalandra";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
	
	public override IEnumerator ImplementState(){
		yield return null;
		
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		
		
		AO.Instance.SetNewCameraFollowConstraints(970,-3514,679,-124,true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.DisableCharacter("Guard1"); 
		AO.DisableCharacter("Guard2");
		AO.DisableCharacter("Guard3");
		
		
		AO.EnableCharacter("Talandra");
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(801,-5));
		AO.Instance.Face("Tatenen",AO.FacingDir.Left);
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(728,-18));
		AO.Instance.Face("Ammut",AO.FacingDir.Top);
		// Bik is placed through the player-character warp call, not the AI-character call used for
		// Tatenen and Ammut.
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(765,-18));
		AO.Instance.Face("Bik",AO.FacingDir.Top);
		

		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BackgroundWind");
		BackgroundMusic.Instance.FadeInBackgroundMusic(1,.3f);	

		if(!SaveSystemV1.Instance.saveLoaded){
			SequenceController.Instance.StartSequence("afterOrbitingLevelBegin");
		}
		
	}

}
