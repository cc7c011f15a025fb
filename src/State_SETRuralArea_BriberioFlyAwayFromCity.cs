using UnityEngine;
using System.Collections;

/// <summary>
/// Entered from the boss room once the ship has picked everyone up: the ship leaves the city and
/// the story goes on aboard, chased from SET into orbit.
/// </summary>
public class State_SETRuralArea_BriberioFlyAwayFromCity : DefaultSceneStateClass {

	public override void SetupState ()
	{
		stateName = "BriberioFlyAwayFromCity";
	}

	public override IEnumerator ImplementState ()
	{
		yield return null;
	}

	public override void AfterStateLoad ()
	{
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.ChasedFromSETToOrbit);
	}
}
