/*
 * Hands control to Ammut in Room3 and sets the scene up for the walker confrontation. The player
 * is warped there, the camera is retargeted and bounded, the room's lock, storage unit and exits
 * are switched, and Ammut's inventory is stored aside before the current inventory is cleared.
 * AfterStateLoad autosaves under "UmarianInfiltration" only when no save was loaded.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class State_UFOInternal_AmmutShowDown : DefaultSceneStateClass 
{

	public override void SetupState()
	{
		stateName = "AmmutShowDown";
	}	
	
	public override IEnumerator ImplementState() 
	{
		AO.Instance.SwitchPlayerControl("Ammut");
		Vector3 newPos = GameObject.Find("Room3").transform.position;
		AO.WarpMoveGlobalPlayerCharacter(newPos);
		
		Camera.main.GetComponent<CameraFollowGeneric>().target = AO.player.transform;
		Camera.main.GetComponent<CameraFollowGeneric>().limit = false;
		
		AO.Instance.SetNewCameraFollowConstraints(2402,2010f,1355,1010, true);
		// This call comes after SetNewCameraFollowConstraints, so the clipping planes match the
		// new bounds rather than the previous ones.
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		//objects switching
		yield return null;
		// This runs one frame after the camera setup, before the room objects are changed.
		GameObject.Find("StorageUnit1").GetComponent<Interactor>().objectState = 4;
		
		AO.TurnOffSprite("Room1Bak/Lock");
		// The escape music restarts only on a loaded save where allowLeavingWalkerSequence is
		// still below 3. ThrowGernadeAtWalker sets that value to 3 once the walker is destroyed.
		if(SaveSystemV1.Instance.saveLoaded && ObjectstatesUFOInternal.Instance.allowLeavingWalkerSequence < 3)
		{
			AO.controlcenter.SendMessage("HoldingCellBikEscapeMusicPlay");
		}
		
		//remove the hit exit attack something thing
		GameObject door3 = GameObject.Find("Door3");
		// Door3's exit trigger is switched off, and its hallwayEntrance is swapped for
		// hallwayEntranceWalkerAttack, so the top-room exit uses the walker-attack behaviour from
		// here on.
		door3.transform.Find("DoorTriggerExit").collider.enabled = false;
		Destroy(door3.transform.Find("TopRoomExit").GetComponent<hallwayEntrance>());
		door3.transform.Find("TopRoomExit").gameObject.AddComponent<hallwayEntranceWalkerAttack>();
		
		GameObject.Find("Room3EndSequenceExitTrigger").collider.enabled = true;
		
		
		// A new list is built from Ammut's inventory, so clearing the current inventory on the
		// next line leaves the stored copy intact.
		ObjectstatesUFOInternal.Instance.AmmutPreviousInv = new System.Collections.Generic.List<string>(Inventory.GetInventory("Ammut"));
		Inventory.Instance.ClearCurrentInventory();
		
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/EngineRumbleLow3",0.6f);//low rumble to cover cracks
		BackgroundMusic.Instance.ChangePitchBackgroundTwo(0.93f);
		// On a fresh entry the screen fades in and the wait cursor stays on for those two seconds.
		// On a loaded save the cursor is cleared at once.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			AO.Instance.FadeIn(2);
			
			yield return new WaitForSeconds(2);
		}
		AO.MouseWaitIcon(false);
		
		
		
		
	}
	
	public override void AfterStateLoad()
	{
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SaveSystemV1.Instance.AutoSaveNoYield("UmarianInfiltration");
		}
	}
}
