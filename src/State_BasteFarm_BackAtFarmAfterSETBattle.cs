/*
 * Scene state "BackAtFarmAfterSETBattle". SetupState names it and allows saving. ImplementState
 * waits one frame, then sets the player, camera limits, props and character positions, and ends
 * with the music change. AfterStateLoad always starts "GameTronTalkatEnd", whether or not a save
 * was loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteFarm_BackAtFarmAfterSETBattle : DefaultSceneStateClass{
	
	public State_BasteFarm_BackAtFarmAfterSETBattle(){
		
	}
	
	public override void SetupState (){
		stateName = "BackAtFarmAfterSETBattle";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
	
	public override IEnumerator ImplementState(){
		yield return null;
		
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		
		
		// The clipping planes are matched right after the new camera limits are set, so they take
		// these values.
		AO.Instance.SetNewCameraFollowConstraints(970,-3514,679,-124,true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.DisableCharacter("Guard1"); 
		AO.DisableCharacter("Guard2");
		AO.DisableCharacter("Guard3");
		AO.TurnOffSpriteAndCollider("shovel");
		AO.TurnOffSpriteAndCollider("BrokenFarmRobot");
		AO.TurnOnSpriteAndCollider("spacetape");		
		AO.TurnOffSpriteAndCollider("ThugShip");
		AO.TurnOffSpriteAndCollider("powercell");
		
		AO.EnableCharacter("Talandra");
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(801,-5));
		AO.Instance.Face("Tatenen",AO.FacingDir.Left);
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(728,-18));
		AO.Instance.Face("Ammut",AO.FacingDir.Top);
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(93,2));
		// Bik's Face call comes one frame after his warp; Tatenen and Ammut are faced straight
		// after theirs, with no wait.
		yield return null;
		AO.Instance.Face("Bik",AO.FacingDir.Top);
		AO.Instance.EnableCameraFollow();
		AO.TurnOnTriggerCollider("TalkGroupAfterSETBattle");
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BikGravBoots");

	}
	
	
	public override void AfterStateLoad(){
		SequenceController.Instance.StartSequence("GameTronTalkatEnd");
	}
}
