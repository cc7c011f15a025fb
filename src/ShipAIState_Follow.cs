/*
 * Follow state; every hook is empty or defers to the empty base methods.
 */
using UnityEngine;

public class ShipAIState_Follow : ShipAIClassParent 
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
