/*
 * Scene state named Default. It turns saving off, aligns FastForward, hides both aliens' sprites
 * and colliders, warps Alien1 to (1085, -136) and hides the answer labels.
 */
using UnityEngine;
using System.Collections;

public class State_AbductionRoomInteractive_Default : DefaultSceneStateClass 
{
	public override void SetupState()
	{
		stateName="Default";
	}
	
	public override IEnumerator ImplementState()
	{
		SaveSystemV1.Instance.SetAllowSaving(false);
		FastForward.Instance.Align();
		AO.TurnOffSpriteAndCollider("Alien1");
		AO.TurnOffSpriteAndCollider("Alien2");
		AO.WarpMoveGlobalAICharacter("Alien1", new Vector2(1085, -136));
		AO.controlcenter.GetComponent<AbductionroomFunctions>().toggleUnderstandText(false);

		yield return null;
	}
}
