/*
 * Scene state named DefeatedUmarians. Setup only re-enables saving, and ImplementState yields one
 * frame and changes nothing.
 */
using UnityEngine;
using System.Collections;

public class State_BasteFarm_DefeatedUmarians : DefaultSceneStateClass 
{
	public State_BasteFarm_DefeatedUmarians() : base()
	{
		
	}
	
	public override void SetupState()
	{
		stateName = "DefeatedUmarians";
        SaveSystemV1.Instance.SetAllowSaving(true);
    }
	
	public override IEnumerator ImplementState()
	{
		yield return null;
	}
}
