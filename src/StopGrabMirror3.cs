/*
 * Event sequence that ends a mirror grab in the department store. It removes the walk blockers,
 * re-enables the room's push/pull interactors and the Hologram and Mirror3 interactors, and turns
 * the player and street-exit triggers back on.
 */
using UnityEngine;

public class StopGrabMirror3 : DefaultEventSequence 
{

	public override System.Collections.IEnumerator SequenceEnd()
	{	
		yield return null;
	}
	
	public System.Collections.IEnumerator stopgrab()
	{
		yield return StartCoroutine(stopgrabStatic());		
	}
	
	/// <summary>
	/// Static, so the same restore steps can run without an instance of this sequence. The stopgrab
	/// coroutine just waits on it.
	/// </summary>
	public static System.Collections.IEnumerator stopgrabStatic()
	{
		AO.TurnOffTriggerCollider("DeptStoreWalkBlocker2, DeptStoreWalkBlocker");
		
		PushPullObject.DisableOrEnableInteractorObjectsInRoom("DeptStore", true);
		
		GameObject.Find("Hologram").GetComponent<Interactor>().enabled = true;
		
		GameObject.Find("Mirror3").GetComponent<Interactor>().enabled = true;
	
		AO.TurnOnTriggerCollider(AO.player.name + ",MoveToStreetFromDeptStore");
		
		yield return null;
	}
	

}
