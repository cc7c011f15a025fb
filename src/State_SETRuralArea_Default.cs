using UnityEngine;
using System.Collections;

/// <summary>
/// Default scene state of the rural area: Ammut's arrival with Talandra and Bik following. The
/// area's other states are reached through it: GlobalVariablesHolder.SetSETRuralState sets the
/// rural state and then this one, which hands off to the state of that name after loading.
/// </summary>
public class State_SETRuralArea_Default : DefaultSceneStateClass {

	bool notDefaultState = false;

	public override void SetupState ()
	{
		stateName = "Default";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}

	public override IEnumerator ImplementState ()
	{
		yield return null;
		notDefaultState = GlobalVariablesHolder.Instance.CurrentSETRuralState != GlobalVariablesHolder.SETRuralState.Default;
		if(notDefaultState)
			yield break;

		AO.Instance.SwitchPlayerControl("Ammut");
		// A loaded save brings the follow modes back itself.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			AO.Instance.Follow("Talandra", "Ammut");
			AO.Instance.Follow("Bik", "Talandra");
		}

		// Tatenen stays with the ship.
		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(10000f,10000f));
		AO.DisableCharacter("Tatenen");
		AO.Instance.ChangeBackgroundMusic("Music/SETRuralAmmut");
	}

	public override void AfterStateLoad ()
	{
		if(notDefaultState)
			SceneStatesController.Instance.SetState(GlobalVariablesHolder.Instance.CurrentSETRuralState.ToString());
	}
}
