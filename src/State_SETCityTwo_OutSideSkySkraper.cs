/*
 * Scene state for the outside of the skyscraper with Ammut in control. ImplementState places the
 * washer platform and warps the three characters onto its marker objects, then turns them to face
 * up after a frame. It also shows the story sprites, positions the building segments and clouds,
 * and widens the camera constraints. On a fresh start it starts the window timer as well.
 * ExitState hides the clipping sprite and detaches characters from the platform when the state is
 * left.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityTwo_OutSideSkySkraper : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "OutSideSkySkraper";
		SaveSystemV1.Instance.SetAllowSaving (true);
	}
	
	public override IEnumerator ImplementState()
	{
		AO.Instance.SwitchPlayerControl("Ammut");
		yield return null;
		Inventory.Instance.addinvSTART("mop, blaster");

		//Move Washer platform
		AO.WarpMoveGlobal("washerplatform",new Vector3(78,0.2f,2995));
		AO.TurnOffTriggerCollider("washerplatform");
		// Each character goes to its own marker object, washerPlatPos1 to washerPlatPos3, so their
		// spots on the platform are set by those objects.
		AO.WarpMoveGlobalAICharacter("Bik",GameObject.Find("washerPlatPos3").transform.position);
		AO.WarpMoveGlobalAICharacter("Talandra",GameObject.Find("washerPlatPos1").transform.position);
		AO.WarpMoveGlobalPlayerCharacter(GameObject.Find("washerPlatPos2").transform.position);
		
		//Set Initial Facing
		yield return null;
		AO.Instance.Face("Bik",AO.FacingDir.Top);
		AO.Instance.Face("Talandra",AO.FacingDir.Top);
		AO.Instance.Face("Ammut",AO.FacingDir.Top);

		//Turn On Storyline objects
		AO.TurnOnSprite("SetOfficeWorker1InWindow,SetOfficeWorker2InWindow");
		AO.TurnOnSpriteAndCollider("AirIntakeVents");

		//Setup Building Transition
		GameObject.Find("BuildingSegments").transform.position = new Vector3(15,-1,3737);
		AO.TurnOnSprite("ClippingForMovingBuildingArea");
		//Setup Cloud movement
		AO.WarpMoveGlobal("Clouds1", new Vector3(-561,-2,3385));
		AO.WarpMoveGlobal("Clouds2", new Vector3(561,-2,2878));
		AO.WarpMoveGlobal("Clouds3", new Vector3(561,-2,3460));
		
		//Set Camera
		AO.Instance.DisableCameraLimit();
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		// In right, left, top, bottom order this allows x from -5000 to 5000 and a band from 2460
		// to 3612.
		AO.Instance.SetNewCameraFollowConstraints(5000,-5000,3612,2460,true);

		Inventory.Instance.addinvSTART("fartspray");

		if(!SaveSystemV1.Instance.saveLoaded){
			// Started without yield, so the timer keeps running after ImplementState has returned.
			StartCoroutine(ObjectstatesSETCityTwo.Instance.WindowTimer());
		}
	}

	public override void ExitState()
	{
		AO.TurnOffSprite("ClippingForMovingBuildingArea");
		MoveWasherPlatform.DetatchCharacterFromWasherPlatform ();
	}//This method is called always
}
