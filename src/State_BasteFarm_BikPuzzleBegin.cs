/*
 * Scene state "BikPuzzleBegin", with saving allowed. Its coroutine gives Bik a starting item list,
 * disables Ammut and parks Tatenen in a looping interaction animation, then sets the props and
 * disables the guards. AfterStateLoad starts "BikPuzzleIntro" only when no save was loaded, so a
 * reload skips the intro.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteFarm_BikPuzzleBegin : DefaultSceneStateClass{
	
	public State_BasteFarm_BikPuzzleBegin(){
		
	}
	
	public override void SetupState (){
		stateName = "BikPuzzleBegin";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
	
	public override IEnumerator ImplementState(){
		yield return null;
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		// All starting items go to addinvSTART as a single comma-separated string.
		Inventory.Instance.addinvSTART("gameboy, woodpiece, coins, toothbrush, bugspray, flashlight, unsharpknife");
		AO.Instance.SetNewCameraFollowConstraints(970,-3514,679,-124,true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		AO.DisableCharacter("Ammut");
		// Ammut's and Tatenen's TurnOffShadows calls each come one frame after their disable or
		// warp.
		yield return null;
		GameObject.Find("Ammut").GetComponent<SpriteShadowCaster>().TurnOffShadows();
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(-3090,271));
		yield return null;
		AO.Instance.Face("Tatenen",AO.FacingDir.Left);
		AO.DisableCharacterWalkingAni("Tatenen");
		GameObject.Find("Tatenen").GetComponent<SpriteShadowCaster>().TurnOffShadows();
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-2779,-3));
		yield return null;
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		AO.Instance.Face("Bik",AO.FacingDir.Top);
		
		
		
		AO.TurnOffSpriteAndCollider("shovel");
		AO.TurnOffSpriteAndCollider("BrokenFarmRobot");
		// BrokenFarmRobot's shadows are turned off right after its sprite and collider call, with
		// no frame wait.
		GameObject.Find("BrokenFarmRobot").GetComponent<SpriteShadowCaster>().TurnOffShadows();
		AO.TurnOnSprite("spacetape");

		AO.DisableCharacter("Guard3"); 
		AO.DisableCharacter("Guard1");
		AO.DisableCharacter("Guard2");

		AO.TurnOnSprite("Tat_shadow");


	}
	
	
	public override void AfterStateLoad(){
		if(!SaveSystemV1.Instance.saveLoaded){
			SequenceController.Instance.StartSequence("BikPuzzleIntro");
		}
	}

}
