/*
 * Scene state "BasteIntroduction", with saving turned off. Its coroutine disables the guards and
 * Bik, Ammut and Tatenen, enables Talandra and makes her the camera target. It then places her at
 * (93,2), the spot Bik gets in BackAtFarmAfterSETBattle. The intro sequence starts only when no
 * save was loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteFarm_BasteIntroduction : DefaultSceneStateClass{
	
	public State_BasteFarm_BasteIntroduction(){
		
	}
	
	public override void SetupState (){
		stateName = "BasteIntroduction";
		SaveSystemV1.Instance.SetAllowSaving(false);
	}
	
	public override IEnumerator ImplementState(){
		yield return null;
		
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		AO.Instance.SetNewCameraFollowConstraints(970,-3514,679,-124,true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.DisableCharacter("Guard1"); 
		AO.DisableCharacter("Guard2");
		AO.DisableCharacter("Guard3");
		
		AO.DisableCharacter("Bik");
		AO.DisableCharacter("Ammut");
		AO.DisableCharacter("Tatenen");

		AO.TurnOffSpriteAndCollider("ThugShip");
		AO.TurnOffSpriteAndCollider("powercell");
		AO.EnableCharacter("Talandra");
		// Because this coroutine is awaited, Talandra is warped only after the camera-target
		// change has finished.
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("Talandra").transform,0));
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(93,2));
		// Talandra's Face call comes one frame after her warp.
		yield return null;
		AO.Instance.Face("Talandra",AO.FacingDir.Top);

		AO.TurnOnSprite("ThugShipMoving");
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		
		if(!SaveSystemV1.Instance.saveLoaded){
			SequenceController.Instance.StartSequence("TalandraSeqIntroduce");
		}
		
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BackgroundWind");
		BackgroundMusic.Instance.FadeInBackgroundMusic(1,.3f);	
	}
	
	
}
