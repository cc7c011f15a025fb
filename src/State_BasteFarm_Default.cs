/*
 * Scene state named Default for the Baste farm. ImplementState sets the camera limits. When the
 * global farm state is Default, it runs Default() to set up Ammut, inventory, music, guards and
 * the intro. Otherwise it marks the state so AfterStateLoad switches to the scene state named
 * after the global farm state.
 */
using UnityEngine;
using System.Collections;

public class State_BasteFarm_Default : DefaultSceneStateClass 
{
	/// <summary>
	/// Set by ImplementState and read by AfterStateLoad, so the redirect depends on ImplementState
	/// having run first.
	/// </summary>
	bool notDefaultState;
	
	public State_BasteFarm_Default() : base()
	{
		notDefaultState = false;	
	}
	
	public override void SetupState()
	{
		stateName = "Default";
	}
	
	public override IEnumerator ImplementState()
	{
		yield return null;
		AO.Instance.SetNewCameraFollowConstraints(970f, -3514f, 679f, -124f, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		if(GlobalVariablesHolder.Instance.CurrentBasteFarmState == GlobalVariablesHolder.BasteFarmState.Default)
		{
			yield return StartCoroutine(Default());	
			notDefaultState = false;
		}
		else
		{	
			notDefaultState = true;
		}
	}
	
	public override void AfterStateLoad()
	{
		if(notDefaultState == true)
		{
			SceneStatesController.Instance.SetState(GlobalVariablesHolder.Instance.CurrentBasteFarmState.ToString());
		}
	}
	
	IEnumerator Default()
	{
		AO.Instance.SwitchPlayerControl("Ammut");
		
		// A fresh game snaps the camera to BasteFarmer. A loaded save leaves the camera as it is
		// and also skips the question deactivations and the intro sequence below.
		if(!SaveSystemV1.Instance.saveLoaded)
			StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("BasteFarmer").transform, 0));
		
		yield return null;
		Inventory.Instance.addinvSTART("mop,blaster");
		AO.Instance.ChangeBackgroundMusic("Music/BasteTheme");
				
		AO.EnableCharacter("Guard3");
		AO.EnableCharacter("Guard1");
		AO.EnableCharacter("Guard2");
				
		AO.DisableCharacter("Talandra");
		
		AO.Instance.Face("Guard3", AO.FacingDir.Top);
		AO.Instance.Face("Guard1", AO.FacingDir.Left);
		AO.Instance.Face("Guard2", AO.FacingDir.Left);
		
		StartCoroutine(GameObject.Find("FarmBotWalkBlock").GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(-50f));
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{	
			AO.dialoguebox.DeactivateQuestion("Engage");
			AO.dialoguebox.DeactivateQuestion("Engage2");
			AO.dialoguebox.DeactivateQuestion("Engage3");
			AO.dialoguebox.DeactivateQuestion("powercell");
			AO.dialoguebox.DeactivateQuestion("diag");
			AO.dialoguebox.DeactivateQuestion("diag2");
			AO.dialoguebox.DeactivateQuestion("reallyneed");
			AO.dialoguebox.DeactivateQuestion("lookcloud");
		}
		
        if(!SaveSystemV1.Instance.saveLoaded)
			SequenceController.Instance.StartSequence("IntroSequence");
	}
}
