/*
 * Scene state "BikSecondArea", with saving allowed. It gives control to Bik with camera follow on
 * and sets the first two camera limits to -4112,-5892 instead of the farm's 970,-3514. It then
 * moves "Sun2" to a 3D position and warps the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteFarm_BikSecondArea : DefaultSceneStateClass{
	
	public State_BasteFarm_BikSecondArea(){
		
	}
	
	public override void SetupState (){
		stateName = "BikSecondArea";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
	
	public override IEnumerator ImplementState(){
		yield return null;
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		AO.Instance.SetNewCameraFollowConstraints(-4112,-5892,679,-124,true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();

		AO.WarpMoveGlobal("Sun2",new Vector3(-4655,15,1995));		

		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-4178,37));
	}

}
