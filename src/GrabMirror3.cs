using UnityEngine;
using System.Collections;

public class GrabMirror3 : DefaultEventSequence
{
	public GrabMirror3()
	{
		
	}
	
	IEnumerator grab()
	{
		PushPullObject.DisableOrEnableInteractorObjectsInRoom("DeptStore", false );
		
		Vector2 pos = PushPullObject.GetLowerLeftPointFromSprite( GameObject.Find("Mirror3").transform );
		
		// The push must start before the walk blockers and collider changes below take effect.
		yield return StartCoroutine( PushPullObject.StartPushPull( InteractionDialogue.activeObject.transform, pos, AO.FacingDir.Right, "StopGrabMirror3" ) );
		
		AO.Instance.PlayCharacterAnim( AO.player, "BikPushing_Side" );
		
		//DEACTIVATES
		AO.TurnOffTriggerCollider( AO.player.name+",MoveToStreetFromDeptStore" );
		
		//ACTIVATES
		AO.TurnOnTriggerCollider("DeptStoreWalkBlocker, DeptStoreWalkBlocker2");
		
		// Interactors are off but colliders stay on, so these objects still block while being
		// pushed.
		GameObject.Find("Hologram").GetComponent<Interactor>().enabled = false;
		GameObject.Find("Mirror3").GetComponent<Interactor>().enabled = false;
		
		GameObject.Find("Mirror3").collider.enabled = true;
		GameObject.Find("Hologram").collider.enabled = true;
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
