/*
 * Local avoidance state; every hook is empty or defers to the base methods.
 */
using UnityEngine;

public class ShipAIState_LocalAvoidance : ShipAIClassParent 
{
	public override void EnterState ()
	{
		base.EnterState ();
	}
	
	public override void DoState()
	{
	}
	
	public override void ExitState ()
	{
		base.ExitState ();
	}
}
