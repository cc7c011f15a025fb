using UnityEngine;
using System.Collections;

/// <summary>
/// Bik searching the rural area after leaving the junkyard (leavejunkyard); EnterJunkyard takes
/// him back in.
/// </summary>
public class State_SETRuralArea_BikSearching : DefaultSceneStateClass {

	public override void SetupState ()
	{
		stateName = "BikSearching";
	}

	public override IEnumerator ImplementState ()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl("Bik");

		// Tatenen stays with the ship.
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(10000f,10000f));
		AO.DisableCharacter("Tatenen");
	}
}
