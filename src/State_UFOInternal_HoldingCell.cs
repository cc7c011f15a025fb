/*
 * Restores the UFO holding-cell room from a save point. SetupState must run first, because it sets
 * stateName and finds Bik, Ammut and the three table pickups that ImplementState uses.
 * ImplementState turns saving on, stops the probes, bounds the camera, gives control to Bik, and
 * clears the inventory. It then puts the table items back, poses the characters, and applies the
 * numbered substate's progress. Last, it sets the engine rumble on the second music channel.
 */
using UnityEngine;
using System.Collections;

//this is the setup of the ufo interior scene that takes place via state loader
public class State_UFOInternal_HoldingCell : DefaultSceneStateClass 
{	
	public GameObject bik;
	public GameObject ammut;
	public GameObject battery;
	public GameObject blaster;
	public GameObject gametron;
	
    public State_UFOInternal_HoldingCell()
	{
	}	

    public override void SetupState()
    {
        stateName = "HoldingCell";
		bik = GameObject.Find ("Bik");
		ammut = GameObject.Find ("Ammut");
		// The three pickups are looked up as children of Table, not scene-wide, so they must stay
		// parented under an object named "Table".
		Transform table = GameObject.Find ("Table").transform;
		battery = table.Find ("fullbatteryBikInv").gameObject;
		blaster = table.Find ("blasterBikInv").gameObject;
		gametron = table.Find ("gameboy").gameObject;
    }	
	
	//sets up the room based on the save file
    public override IEnumerator ImplementState(string subState)
    {		
		SaveSystemV1.Instance.allowSaving = true;
		// Probe spawning is stopped and any existing probes lose their AI and sprite before the
		// cell is arranged.
		AO.controlcenter.GetComponent<UFOInternal_StateMethods>().StopProbes();
		
		// The camera follow limits are switched on with these four bounds;
		// SetNewCameraFollowConstraints below then sets the follow constraints used here.
		Camera.main.gameObject.GetComponent<CameraFollowGeneric>().limit = true;
		Camera.main.gameObject.GetComponent<CameraFollowGeneric>().RightMax = 3175;
		Camera.main.gameObject.GetComponent<CameraFollowGeneric>().LeftMax = - 5000;
		Camera.main.gameObject.GetComponent<CameraFollowGeneric>().TopMax = 5000;
		Camera.main.gameObject.GetComponent<CameraFollowGeneric>().BottomMax = 918;
		AO.Instance.SwitchPlayerControl("Bik");
		Inventory.Instance.ClearCurrentInventory();

		// Bik keeps its AIFollowNew active while Ammut's is off, so Ammut stays on the spot where
		// it is posed below.
		bik.GetComponent<AIFollowNew>().enabled = true;
		ammut.GetComponent<AIFollowNew>().enabled = false;		
		
		//puts all the backpack stuff back in place
		battery.GetComponent<SpriteTranslator>().enabled = true;
		battery.collider.enabled = true;
		blaster.GetComponent<SpriteTranslator>().enabled = true;
		blaster.collider.enabled = true;
		gametron.GetComponent<SpriteTranslator>().enabled = true;
		// The gametron's collider is not touched; instead its "Pickup" tag is restored alongside
		// its sprite.
		gametron.tag = "Pickup";
		
		
		//moves the characters in place
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(2624,1,1101));
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector3(2964,3,1116.6f));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector3(2935,3,1106));
		
		// Ammut is turned to Y 90, its walk animation is stopped, and the sprite is mirrored by a
		// negative X scale that keeps the current Y scale.
		ammut.transform.localEulerAngles = new Vector3(ammut.transform.localEulerAngles.x,90,ammut.transform.localEulerAngles.z);
		ammut.GetComponent<CharacterWalkingAnimation>().enabled = false;
		ammut.GetComponent<SpriteTranslator>().scale = new Vector2(-1, ammut.GetComponent<SpriteTranslator>().scale.y);
		
		AO.Instance.Face("Ammut","Left");
		AO.Instance.SetNewCameraFollowConstraints(3067,2515,1322,1000, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		AO.Instance.EnableCameraFollow();
		// One frame passes before the blocker warp and the substate work.
		yield return null;
			
		AO.WarpMoveGlobal("HoldingCellBlocker",new Vector3(2794,.9f,1383));
		
		//the amalgamation that takes place when this is played from a save point
		int s = AO.parseStringToInt(subState);
		switch (s) {
	    case 1:			
			AO.controlcenter.GetComponent<UFOInternalFunctions>().MoveAlienAndProbeCellPart1();
			AO.controlcenter.GetComponent<UFOInternalFunctions>().HoldingCellPart1();			
			// A frame passes between the two setup calls and placing AlienHoldingCell at (2953,
			// 1060) facing up.
			yield return null;
			AO.WarpMoveGlobalAICharacter("AlienHoldingCell", new Vector2(2953,1060));
			AO.Instance.Face("AlienHoldingCell", AO.FacingDir.Top);
	        break;
		case 2:
			break;
		case 3:
			AO.controlcenter.GetComponent<UFOInternalFunctions>().HoldingCellPart2();
			break;
		case 4:
			AO.TurnOffTriggerCollider("HoldingCellBlocker2");
			AO.controlcenter.GetComponent<UFOInternalFunctions>().HoldingCellPart4();
		    break;
		case 5:
			// Cases 5 and 6 both open the two cell blockers; only 5 also starts the exit
			// conversation sequence.
			AO.TurnOffTriggerCollider("HoldingCellBlocker");
			AO.TurnOffTriggerCollider("HoldingCellBlocker2");
			SequenceController.Instance.StartSequence("exitconvHoldingCellpart1");
		    break;
		case 6:	
			AO.TurnOffTriggerCollider("HoldingCellBlocker");
			AO.TurnOffTriggerCollider("HoldingCellBlocker2");
		    break;	
       default:
            Debug.Log("ERROR needs to be a number "+subState);
            break;
        }

		// The rumble is set for every substate: volume 0.6, pitch 0.93.
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/EngineRumbleLow3", 0.6f);
		BackgroundMusic.Instance.ChangePitchBackgroundTwo(.93f);
    }
		
}
