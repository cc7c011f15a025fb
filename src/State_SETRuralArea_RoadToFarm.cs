using UnityEngine;
using System.Collections;

/// <summary>
/// Ammut on the road to the farm, past the monster path: MoveToMonsterPath ends here and starts the
/// monster's attack while it is undefeated. Only in this state does the grenade pole start the fight
/// (DecideGrenadePoll).
/// </summary>
public class State_SETRuralArea_RoadToFarm : DefaultSceneStateClass {

	public override void SetupState ()
	{
		stateName = "RoadToFarm";
	}

	public override IEnumerator ImplementState ()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl("Ammut");

		// Tatenen stays with the ship.
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(10000f,10000f));
		AO.DisableCharacter("Tatenen");
	}
}
