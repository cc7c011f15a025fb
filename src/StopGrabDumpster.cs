/*
 * Event sequence that ends a dumpster grab. It re-enables the dumpster's Baseline and collider,
 * and it may have Bik walk over and push the dumpster to a set spot. It then restores the room's
 * triggers and interactors.
 */
using UnityEngine;

public class StopGrabDumpster : DefaultEventSequence 
{
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
 
	System.Collections.IEnumerator stopgrab()
	{
		Transform dumpster = GameObject.Find("dumpster").transform;
		
		dumpster.GetComponent<Baseline>().enabled = true;
		dumpster.collider.enabled = true;
		
		// The walk-and-push runs only when the dumpster's x is at most 4327 and its z is above
		// -126. For example, (4300, -100) qualifies, but (4400, -100) or (4300, -130) skip
		// straight to restoring the room.
		if(dumpster.position.x <= 4327f)
		{
			if(dumpster.position.z > -126f)
			{
				// The first walk goes to a point 15 units left of and 15 units below the player's
				// current x and z.
				yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(AO.player.transform.position.x - 15f, AO.player.transform.position.z - 15f)));
				yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(4306f, -130f)));

				AO.Instance.Face("Bik", AO.FacingDir.Top);
				
				yield return null;
				
				// Started without waiting, so the interaction animation plays while the dumpster
				// is moved.
				StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Bik"));

				// Moves the dumpster to (4304, -113) over 1 second.
				yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(4304f, -113f), dumpster.gameObject, 1f));
			}
		}
		
		AO.TurnOffTriggerCollider("DumpsterWalkBlocker, DumpsterWalkBlocker2");
		AO.TurnOnTriggerCollider(AO.player.name);
		
		PushPullObject.DisableOrEnableInteractorObjectsInRoom("AlleyWayToBar", true);

		yield return null;
	}
	
}
