using UnityEngine;
using System.Collections;

public class ExitCab : DefaultEventSequence
{
	IEnumerator check()
	{
		yield return null;
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	public override void AfterExit()
	{
		// The cab leaves only in this alley area and only once the toy copter is in the inventory.
		if( GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>()._activeArea == "Note5Allley" 
			&& Inventory.Instance.InventoryContains("toycopter") )
		{	
			SequenceController.Instance.StartSequence("CabGoesAway");
		}	
	}
}
