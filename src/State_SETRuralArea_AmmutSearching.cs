/*
 * Scene state "AmmutSearching", whose setup names the state and allows saving. Applying it waits a
 * frame, then gives control to Ammut and places Bik and Talandra facing each other. It also sends
 * Tatenen far away and disables him, applies the "RaylanArea" camera limits and starts the area
 * music.
 */
using UnityEngine;
using System.Collections;

public class State_SETRuralArea_AmmutSearching : DefaultSceneStateClass {

	public override void SetupState ()
	{
		stateName = "AmmutSearching";
		SaveSystemV1.Instance.SetAllowSaving(true); 
	}

	public override IEnumerator ImplementState ()
	{
		yield return null; 
		AO.Instance.SwitchPlayerControl("Ammut"); 

		AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(5261f,261f));
		AO.WarpMoveGlobalAICharacter("Bik", new Vector2(5224f,256f));
		AO.Instance.Face("Bik", AO.FacingDir.Right); 
		AO.Instance.Face("Talandra", AO.FacingDir.Left); 

		AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(10000f,10000f)); 
		AO.DisableCharacter("Tatenen"); 

		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("RaylanArea", true);
		AO.Instance.EnableCameraLimit(); 
		AO.Instance.ChangeBackgroundMusic("Music/SETRuralAmmut"); 
	}
}
