using UnityEngine;
using System.Collections;

/// <summary>
/// Bik in the junkyard, reached once both parts are held (GotBothParts) and again from outside
/// (EnterJunkyard, which marks the re-entry). The junkyard's opening plays on the first entry only.
/// </summary>
public class State_SETRuralArea_BikJunkyard : DefaultSceneStateClass {

	public override void SetupState ()
	{
		stateName = "BikJunkyard";
	}

	public override IEnumerator ImplementState ()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl("Bik");

		// Tatenen stays with the ship.
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(10000f,10000f));
		AO.DisableCharacter("Tatenen");
	}

	public override void AfterStateLoad ()
	{
		// A loaded save does not play the opening again.
		if(!SaveSystemV1.Instance.saveLoaded && !ObjectstatesSETRuralArea.Instance.RenterJunkyard)
		{
			SequenceController.Instance.StartSequence("BikStartJunkyard");
		}
	}
}
