/*
 * Scene state for arriving in the office as Bik. ImplementState takes a sub-state name, switches
 * control, adds Bik's items and frees the camera. It then runs the coroutine named by that string,
 * such as EntryOffice, and waits for it before fading in on a fresh start. EntryOffice warps the
 * three characters and sets their facing a frame later. On a fresh start it also takes the camera
 * limits and zoom from the entrance vent's VentOptions, removes notes and marks two rooms as not
 * enterable.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityTwo_EnterOffice : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "EnterOffice";
		SaveSystemV1.Instance.SetAllowSaving (true);
	}
	
	public override IEnumerator ImplementState(string subState)
	{
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		yield return null; //Needed for Player to actually switch

		Inventory.Instance.addinvSTART("gameboy, toothbrush, bugspray, flashlight,unsharpknife, hydrospanner");
		AO.Instance.EnableCameraFollow();
		AO.Instance.DisableCameraLimit();

		// StartCoroutine with a string looks up a method by name on this component, so subState
		// must match a coroutine declared here, such as EntryOffice.
		yield return StartCoroutine(subState);

		if(!SaveSystemV1.Instance.saveLoaded){
		AO.Instance.FadeIn(2);
		}
	}

	IEnumerator EntryOffice(){
		yield return null;
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(2680,-96));
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(2803,-80));
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(2713,-105));
		//Two Frames needed for correct warp... source of the problem is followings
		yield return null;
		//Set initial facing direction
		AO.Instance.Face("Bik",AO.FacingDir.Right);
		AO.Instance.Face("Ammut",AO.FacingDir.Left);
		AO.Instance.Face("Talandra",AO.FacingDir.Top);
		if(!SaveSystemV1.Instance.saveLoaded){
			VentOptions roomVent = GameObject.Find("OfficeEntrance/Vent").GetComponent<VentOptions>();
			AO.Instance.EnableCameraFollow();
			// The limits are passed in right, left, top, bottom order, the same order as the
			// literal calls in the other states.
			AO.Instance.SetNewCameraFollowConstraints(roomVent.rightLimit , roomVent.leftLimit, roomVent.topLimit , roomVent.bottomLimit,roomVent.limitCamera);
			CameraZoom.Instance.SetCamera2DZoomeLevel(roomVent.zoomLevel);
			Inventory.Instance.loseinv("note2,note3,note4,SETMeatPile",false);

			SequenceController.Instance.StartSequence("EnterFirstOffice");
			BackgroundMusic.Instance.ChangeBackgroundMusic("Music/Bik_SET_Vents");
			// One string holds both room names, separated by a comma.
			ObjectstatesSETCityTwo.Instance.AddRoomCannotEnter("SecurityRoom, BossRoom");
		}
	}
}
