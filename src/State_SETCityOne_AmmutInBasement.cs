using System.Collections;
using UnityEngine;

public class State_SETCityOne_AmmutInBasement : DefaultSceneStateClass
{ 
	public override void SetupState()
	{
		stateName = "AmmutInBasement";
		
		// reallow the player to save at this point
		SaveSystemV1.Instance.SetAllowSaving(true);
	}
	
	public override IEnumerator ImplementState()
	{
		// change player control
		AO.Instance.SwitchPlayerControl("Ammut");		
		
		// we have to yield return here so to give player control the change to run at least one cycle...
		yield return null;
		
		// Y works out to -115 (18 - 133).
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-6826, 18-133));
		
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		
		// position player
		AO.Instance.Face("Ammut", AO.FacingDir.Bottom);
		
		// enable camera follow
		AO.Instance.EnableCameraFollow();			
		
		// On a fresh entry only, the current inventory is stored on the old character and cleared,
		// and the camera is limited to the basement.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			// save inventory to ferret character (so we can trade Ammut back after encounter is successfull)
			Inventory.Instance.SaveCurrentInventoryToCurrentPlayer();
			
			// clear current inventory after saving it
			Inventory.Instance.ClearCurrentInventory();
			
			// set camera follow
			GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("Basement", true);
		}
		
		
		// add mop to player inventory
		Inventory.Instance.addinvSTART("mop");			
		
		// Both lists are comma-separated and matched by position; the fourth entry repeats the
		// side one.
		string gunSprites = "SetThug-BackGUN,SetThug-FrontGUN,SetThug-SideGUN,SetThug-SideGUN";
		string gunAnis = "SetThugBackGUN,SetThugFrontGUN,SetThugRightGUN,SetThugRightGUN";
		
		GameObject.Find("BasementThug").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims(gunAnis, gunSprites);	
		GameObject.Find("SetThug").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims(gunAnis, gunSprites);	
		GameObject.Find("SetThug2").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims(gunAnis, gunSprites);	

		// move these objects where they need to be
		AO.WarpMoveGlobalAICharacter("SetThug", new Vector2(-10069, 67));		
		// Both guards are placed at y 67, 82 units apart, facing down.
		AO.WarpMoveGlobalAICharacter("SetThug2", new Vector2(-9987, 67));		
		
		AO.Instance.Face("SetThug", AO.FacingDir.Bottom);
		AO.Instance.Face("SetThug2", AO.FacingDir.Bottom);
	}
}
