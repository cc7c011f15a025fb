/*
 * Walks the player to ElevatorTop. If Ammut wears the oxygen mask below z -345, it first plays
 * oxymaskNeg and removes the mask. SequencePreload caches the Elevator that both moveto and
 * AfterExit use. If the player is already inside, the walk is skipped and a flag makes AfterExit
 * start the ride.
 */
using UnityEngine;
using System.Collections;

public class moveToElevator : DefaultEventSequence {
	
	private Elevator elev;
	
	private bool alreadyInElevator = false;
	
	public override void SequencePreload()
	{
		elev = GameObject.Find("ElevatorTop").GetComponent<Elevator>();
	}
	
	IEnumerator moveto()
	{
		AO.MouseWaitIcon(true);
		if(AO.player.transform.position.z < -345 && ObjectstatesBriberio.Instance.hasOxyGenMaskOn &&
			AO.player.name == "Ammut")
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("oxymaskNeg"));
			PutOnOxyMask.TakeOffMask();
			yield return null;
			// After the mask comes off, the facing is applied again to the current direction, with
			// a frame's wait on each side.
			AO.Instance.Face("Ammut", AO.player.GetComponent<CharacterWalkingAnimation>().currentFacing);
			yield return null;
		}
		if(!elev.inElevator)
		{
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(GameObject.Find("ElevatorTop").transform.position));
		}
		else
		{
			alreadyInElevator = true;
		}
		yield return null;
	}
	
	public override void AfterExit()
	{
		AO.MouseWaitIcon(true);
		if(alreadyInElevator)
		{
			// The flag is cleared before the ride so it does not carry into a later run of this
			// sequence.
			alreadyInElevator = false;
			StartCoroutine(elev.MoveElevator(AO.player.collider));
		}
	}
}
