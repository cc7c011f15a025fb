using UnityEngine;
using System.Collections;

public class GrabDumpster : DefaultEventSequence
{
	public GrabDumpster()
	{
	}
	
	IEnumerator grab()
	{
		AO.TurnOffTriggerCollider( AO.player.name );
		PushPullObject.DisableOrEnableInteractorObjectsInRoom("AlleyWayToBar", false );
		
		Vector2 pos = PushPullObject.GetLowerLeftPointFromSprite( GameObject.Find("dumpster").transform );
		
		yield return StartCoroutine( PushPullObject.StartPushPull( InteractionDialogue.activeObject.transform, pos, AO.FacingDir.Right, "StopGrabDumpster" ) );
		
		AO.Instance.PlayCharacterAnim( AO.player, "BikPushing_Side" );
		
		// The argument is a comma-separated list that names both blockers.
		AO.TurnOnTriggerCollider("DumpsterWalkBlocker, DumpsterWalkBlocker2");
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
