/*
 * Scene state set at the end of alienspeak1. It marks the flashlight as triggered so
 * Alien2spriteOn cannot run again, allows saving, shows both aliens, walks Alien1 to (802, 2,
 * -134) and shows the answer labels.
 */
using UnityEngine;
using System.Collections;

public class State_AbductionRoomInteractive_UnderStandText : DefaultSceneStateClass 
{
	public override void SetupState()
	{
		stateName="UnderStandText";
	}
	
	public override IEnumerator ImplementState()
	{
		GameObject.Find("flashlight_light").GetComponent<lightfunctionsAftercamp>().triggered = true;
		SaveSystemV1.Instance.SetAllowSaving(true);
		AO.TurnOnSpriteAndCollider("Alien1");
		AO.TurnOnSpriteAndCollider("Alien2");
		AO.Instance.NPCWalkToPointNoYield(new Vector3(802, 2, -134), "Alien1");
		AO.controlcenter.GetComponent<AbductionroomFunctions>().toggleUnderstandText(true);
		yield return null;
	}
}
