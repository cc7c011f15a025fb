/*
 * Stop state; all three hooks do nothing.
 */
using UnityEngine;

public class ShipAIState_Stop : ShipAIClassParent 
{
	public override void EnterState ()
	{
		
	}
	
	public override void DoState()
	{
	}
	
	public override void ExitState ()
	{
		
	}
}
