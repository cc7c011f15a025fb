/*
 * Sets up the Briberio scene for the story state held in
 * GlobalVariablesHolder.Instance.CurrentLateroursState. ImplementState does the setup every state
 * shares, then runs the coroutine whose name matches that state; that coroutine places characters,
 * grants inventory, changes music and props, and may queue a sequence or an autosave. Queued work
 * is only stored in fields at that point; AfterStateLoad reads and clears them, so they must be
 * set before it runs. Many branches test SaveSystemV1.Instance.saveLoaded, so a fresh entry queues
 * an intro sequence while a restored save only rebuilds the scene. Two coroutines wait for that
 * flag to clear and then redo part of the setup.
 */
using UnityEngine;
using System.Collections;

public class State_Briberio_Default:DefaultSceneStateClass{

	/// <summary>
	/// Set only by DefeatedMercsWandering. AfterStateLoad writes an autosave with no name and
	/// clears the flag, but only when no save is being loaded. Otherwise the flag stays true.
	/// </summary>
	private bool autoSave = false;
	/// <summary>
	/// This flag and seqToStart are always written together by SetSeqToLoad. AfterStateLoad checks
	/// the flag, not the string, to decide whether to start a sequence.
	/// </summary>
	private bool startSeqAfterStateLoad = false;
	private string seqToStart = string.Empty;
	/// <summary>
	/// Paired with customAutoSaveName by SetCustomAutoSave. The name is passed to AutoSaveNoYield
	/// under the same saveLoaded rule as autoSave.
	/// </summary>
	private bool customAutoSave = false;
	private string customAutoSaveName = string.Empty;
	
	public State_Briberio_Default ():base(){
	
	}

	public override void SetupState ()
	{
		// The state name is always "Default". Which chapter setup runs is decided by
		// CurrentLateroursState in ImplementState.
		this.stateName="Default";
	}

	public override IEnumerator ImplementState ()
	{	
		// Runs first from the global flags as they stand now. AfterStateLoad runs it again through
		// CheckForSandwhichPuzzle after a save finishes loading, so the props match the restored
		// flags.
		EnableSandwichPuzzle();
		
		// Both props are turned off before the checks. The extinguisher is turned back on only
		// while hasFireExt is false. The mop is turned back on only in Default, so in every other
		// state it stays off.
		AO.TurnOffSpriteAndCollider("mop");
		AO.TurnOffSpriteAndCollider("FireExtinguisher");
		
		if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasFireExt))		
			AO.TurnOnSpriteAndCollider("FireExtinguisher");
		
		// This is only the starting control. Many state coroutines call SwitchPlayerControl again,
		// for example to Bik, and that later call is the one that stays.
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		AO.DisableCharacter("Talandra");
		// Bik is parked at (5000,5000) before the state coroutine runs. States that need Bik warp
		// or enable him again themselves.
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(5000,5000));
		BriberioFunctions.DisableExteriorShipCam();
		
		// The coroutine is looked up by name, so each BriberioState value must match a method in
		// this class exactly; renaming a method or an enum value silently breaks that chapter's
		// setup.
		yield return StartCoroutine(GlobalVariablesHolder.Instance.CurrentLateroursState.ToString());

		// After the state coroutine finishes, ImplementState waits one more frame before it
		// completes.
		yield return null;
	}
	
	#region Loading / Saving Related Functions
	
	/// <summary>
	/// Only records the request, and a second call overwrites the first name. The save is written
	/// in AfterStateLoad, and only if saveLoaded is false at that moment.
	/// </summary>
	private void SetCustomAutoSave(string saveName)
	{
		customAutoSave = true;
		customAutoSaveName = saveName;
	}
	
	/// <summary>
	/// A later call replaces an earlier name. Unlike the autosaves, AfterStateLoad starts the
	/// sequence even during a save load. So callers that do not test saveLoaded themselves, such as
	/// DefeatedMercs or SETIntro, start their sequence on restore too.
	/// </summary>
	private void SetSeqToLoad(string seqToLoad)
	{
		seqToStart = seqToLoad;
		startSeqAfterStateLoad = true;
	}
	
	#endregion
	
	public override void AfterStateLoad ()
	{
		#region Loading / Saving Related
		
		// Both autosave blocks are skipped while a save is being restored, so a scene rebuilt from
		// a save does not write over it with an autosave.
		if(!SaveSystemV1.Instance.saveLoaded && autoSave)
		{
			SaveSystemV1.Instance.AutoSaveNoYield();
			autoSave = false;
		}
		
		if(!SaveSystemV1.Instance.saveLoaded && customAutoSave)
		{
			SaveSystemV1.Instance.AutoSaveNoYield(customAutoSaveName);
			customAutoSave = false;
		}
		
		if(startSeqAfterStateLoad)
		{
			// The flag is cleared before StartSequence, so each SetSeqToLoad call starts its
			// sequence at most once.
			startSeqAfterStateLoad = false;
			SequenceController.Instance.StartSequence(seqToStart);
		}
		
		if(SaveSystemV1.Instance.saveLoaded)
		{
			// During a restore, the puzzle props are refreshed only after loading ends, not in
			// this frame.
			StartCoroutine(CheckForSandwhichPuzzle());	
		}
		
		#endregion
	}
	
	/// <summary>
	/// Polls once per frame and calls EnableSandwichPuzzle in the first frame where saveLoaded is
	/// false. If the flag never clears, the refresh never happens.
	/// </summary>
	IEnumerator CheckForSandwhichPuzzle()
	{
		while(SaveSystemV1.Instance.saveLoaded)
			yield return null;
		
		EnableSandwichPuzzle();
	}
	
	/// <summary>
	/// The first yield delays all setup by one frame. The bucket rotation and the
	/// LiftControlsBottom change happen only on fresh entry, never on restore.
	/// </summary>
	IEnumerator Default()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{			
			// Each GameObject.Find here must locate an active object with exactly this name.
			// Otherwise the member access throws and the rest of this coroutine does not run.
			GameObject.Find("Bucket").transform.localEulerAngles = new Vector3(90,90,0);
			AO.TurnOffTriggerCollider("LiftControlsBottom");
		}
		// Several object names are packed into one comma-separated string, the same form
		// MeetingMercs and DefeatedMercs use.
		AO.TurnOffTriggerCollider("EngineHatch,EngineHatchFire");
		UnloadHounsObjects();
		AO.DisableCharacter("Bik");
		
		ComputerSystemV2.Instance.SetCurrentShipLocation("Pelusiac");
		
		if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasMop))
			AO.TurnOnSpriteAndCollider("mop");
		
		AO.Instance.ChangeBackgroundMusic("Music/BriberioFire");
		
		// On restore, the scene gets the same reset AfterDocking applies on a fresh entry:
		// animations stopped, exterior moved to (5000,0,5000), fading text emptied. This branch
		// also turns off LightCampArea's light.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SetSeqToLoad("BriberioDefaultIntro");			
		}
		else
		{
			ComputerSystemV2.Instance.ActivateTarget("Asteroid Field");
			BriberioFunctions.DisableExteriorShipCam();
			
			AO.Instance.EnableCameraFollow();
			GameObject.Find("BriberioExterior").animation.Stop();
			Camera.main.gameObject.animation.Stop();
			
			GameObject.Find("BriberioExterior").transform.localPosition = new Vector3(5000,0,5000);
			GameObject.Find("FadingText").GetComponent<exSpriteFont>().text = string.Empty;
			GameObject.Find("LightCampArea").light.enabled = false;
		}
		
		// These three sprites are turned on in both branches, after the fresh-or-restore split.
		AO.TurnOnSprite("PelusiacPlanet");
		AO.TurnOnSprite("AsteroidSprite");
		AO.TurnOnSprite("2DAsteroid");
	}
	
	/// <summary>
	/// Re-enters the chapter after the fire. Each group of warps is followed by a one-frame yield
	/// before the matching Face calls and the elevator and camera steps, so those calls run in the
	/// frame after the move.
	/// </summary>
	IEnumerator TalkTatenenAfterFire()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		AO.TurnOnSprite("PelusiacPlanet");
		AO.TurnOnSprite("AsteroidSprite");
		AO.TurnOnSprite("2DAsteroid");
		// The item list is one comma-separated string. Other states grant different lists in the
		// same form.
		Inventory.Instance.addinvSTART("blaster, grenade, mop, fullbattery");
		ComputerSystemV2.Instance.ActivateTarget("Asteroid Field");
		ComputerSystemV2.Instance.SetCurrentShipLocation("Pelusiac");
		AO.Instance.ChangeBackgroundMusic("Music/BriberioTheme");
		AO.DisableCharacter("Bik");
		
		if(GameObject.Find("HounsInterior")!=null)
			UnloadHounsObjects();
		
		AO.SetObjectState("Tatenen",1);
		AO.SetObjectState("MainEngines",1);
		AO.SetObjectState("EngineHatch",1);
		AO.SetObjectState("BreadSliceTatenenTable",1);
		
		// Tatenen's moveToPoint is set before the warp and uses separate coordinates from it.
		GameObject.Find("Tatenen").GetComponent<Interactor>().moveToPoint = new Vector3(148,2,96);
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(142,132));
		
		yield return null;
		AO.Instance.Face("Tatenen", AO.FacingDir.Bottom);
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(415,-594));
		
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Top);
		GameObject.Find("ElevatorTop").GetComponent<Elevator>().ForceDown();
		BriberioFunctions.DisableExteriorShipCam();
		
		yield return null;
		AO.Instance.EnableCameraFollow();
		
		// Only a fresh entry queues the sequence and removes OxygenMask. A restored save keeps
		// whatever inventory it saved.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SetSeqToLoad("backonbriberioaftercamp");
			Inventory.Instance.loseinv ("OxygenMask",false);
		}
	}
	
	/// <summary>
	/// All the work happens inside the fresh-entry branch. On restore this coroutine only waits one
	/// frame.
	/// </summary>
	IEnumerator AfterDocking()
	{
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			
			GameObject.Find ("Camera2d").camera.enabled = true;
			Camera.main.gameObject.GetComponent<CameraFollowGeneric>().enabled = true;
			GameObject.Find ("BriberioExterior").animation.Stop ();
			GameObject.Find ("Starfield").animation.Stop ();
			Camera.main.gameObject.animation.Stop ();
			GameObject.Find ("Background Music").audio.Stop ();

			// These warps pass Vector3 positions with a height component, while most other states
			// pass Vector2.
			AO.WarpMoveGlobalPlayerCharacter(new Vector3(-113.55f,2.5f,20.23f));
			AO.WarpMoveGlobalAICharacter("Tatenen",new Vector3(-264.54f,-22.25f,94));

			GameObject.Find("BriberioExterior").transform.localPosition = new Vector3(5000,0,5000);
			GameObject.Find("FadingText").GetComponent<exSpriteFont>().text = string.Empty;
			
			ObjectstatesBriberio.Instance.redalert = 5; 
			
			// Skip is destroyed only on this path; no other state here touches it.
			Destroy(GameObject.Find("Skip"));
		}
		yield return null;
	}

	/// <summary>
	/// Gives control to Bik and builds the repair scene. A fresh entry queues
	/// OnBriberioAfterEscapingUFO and sets the elevator, coupling bay and music. A restore moves
	/// the three characters to other spots and defers the looping animations until the save system
	/// reports that objects are loaded.
	/// </summary>
	IEnumerator AfterEscape()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		yield return null;
		Inventory.Instance.addinvSTART ("gameboy, woodpiece, coins, toothbrush, bugspray, flashlight");
		// Bik's inventory is granted and then fullbatteryBikInv is removed, the same pair of calls
		// BikBeforeBrownieParty makes.
		Inventory.Instance.loseinv ("fullbatteryBikInv",false);
		
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(294,-595));
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(214,-605));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(260,-624));
		
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SetSeqToLoad("OnBriberioAfterEscapingUFO");
			GameObject.Find("ElevatorTop").GetComponent<Elevator>().ForceDown();
			AO.SetObjectState ("CouplingBay",2);
			AO.Instance.ChangeBackgroundMusic ("Music/RepairBriberioEscapeUFO");
		}
		else
		{
			AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(-124,21));
			AO.WarpMoveGlobalPlayerCharacter(new Vector2(626,-522));
			AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(700,-522));
			
			yield return null;
			AO.Instance.Face("Ammut", AO.FacingDir.Left);
			AO.Instance.Face("Tatenen", AO.FacingDir.Top);
			AO.Instance.Face("Bik", AO.FacingDir.Right);
			
			// repairEscAftLoadBegin removes itself from doneLoadingObjects when it runs, so the
			// post-load facing and animations happen once per subscription.
			SaveSystemV1.doneLoadingObjects += repairEscAftLoadBegin;
		}
	}

	/// <summary>
	/// Handler for SaveSystemV1.doneLoadingObjects. It starts the coroutine and then unsubscribes.
	/// </summary>
	void repairEscAftLoadBegin()
	{
		StartCoroutine(repairEscAfterLoad());
		SaveSystemV1.doneLoadingObjects -= repairEscAftLoadBegin;
	}
	/// <summary>
	/// Faces are set again after loading, and the looping animations start one frame later.
	/// </summary>
	IEnumerator repairEscAfterLoad()
	{
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Top);
		
		yield return null;
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
	}

	/// <summary>
	/// Unlike most states here, this one warps and then sets facing in the same frame with no yield
	/// between. Its only yield is the last step, after the sequence is queued.
	/// </summary>
	IEnumerator MeetingMercs()
	{
		
		ObjectstatesBriberio.Instance.redalert = 1;
		ObjectstatesBriberio.Instance.weaponsLockerEmpty=1;
		ComputerSystemV2.Instance.SetCurrentShipLocation("Space");
		
		AO.EnableCharacter("Bik");
		// Uses the string overload of SwitchPlayerControl, while most states pass an AO.Players
		// value.
		AO.Instance.SwitchPlayerControl ("Bik");
		Inventory.Instance.addinvSTART ("gameboy, woodpiece, coins, toothbrush, bugspray, flashlight");
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector3(461.56f,2,51.19f));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector3(556.51f,2,77.2f));
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(530,2,37.7f));
		
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		
		AO.TurnOnSpriteAndCollider("Brownie");
		AO.TurnOnSprite("BrownieTable3");
		AO.TurnOnSpriteAndCollider("unsharpknife");
		
		AO.Instance.EnableCameraFollow();
		
		AO.Instance.ChangeBackgroundMusic("Music/BrownieParty", 1, true);
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SetSeqToLoad("MeetMercsIntro");
		}

		AO.Instance.PlaySpriteAnimation("TatInChains", "TatInChainsAni");

		// Only Globe, ComputerPanels and NavigationSystem get the matching TurnOnTriggerCollider
		// in DefeatedMercs and DefeatedMercsWandering. Houn and Houn2 get it in MeetingMercsPart2.
		AO.TurnOffTriggerCollider("Globe,ComputerPanels,Houn,Houn2,NavigationSystem");
		
		yield return null;
	}
	
	/// <summary>
	/// Waits one frame, then sets up the bridge with both Houns enabled and facing left.
	/// </summary>
	IEnumerator MeetingMercsPart2()
	{
		yield return null;
		ComputerSystemV2.Instance.SetCurrentShipLocation("Space");

		AO.Instance.SwitchPlayerControl ("Ammut");
		Inventory.Instance.addinvSTART ("blaster,mop");
		
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(401,-611));
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(410,-630));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(318,-609));
		
		AO.TurnOnSpriteAndCollider("Tatenen");
		
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		
		AO.WarpMoveGlobalAICharacter("Houn",new Vector2(-110.3f,20.1f));
		AO.WarpMoveGlobalAICharacter("Houn2",new Vector2(-110.3f,74.1f));
		AO.EnableCharacter("Houn");
		AO.EnableCharacter("Houn2");
		AO.Instance.Face("Houn", AO.FacingDir.Left);
		AO.Instance.Face("Houn2", AO.FacingDir.Left);	
		// Each Houn collider is turned off here and then turned on again, both together, a few
		// steps later in the same frame. The later TurnOnTriggerCollider call is the one that
		// stays.
		AO.TurnOffTriggerCollider("Houn");
		AO.TurnOffTriggerCollider("Houn2");	
		
		GameObject.Find("ElevatorTop").GetComponent<Elevator>().ForceDown();
		
		AO.TurnOnTriggerCollider("AmmutEnterBridgeHouns");
		
		AO.TurnOnTriggerCollider("Houn,Houn2");
		
		AO.Instance.EnableCameraFollow();
		AO.Instance.DisableCameraLimit();
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SetSeqToLoad("BackOnBriberioAfterHounsEscape");
		}
	}
	
	/// <summary>
	/// Setup shared by the three monster-area states: control to Ammut, camera bounds, and the mop.
	/// The music changes only if BgmOnePlaying is false, so a track already playing on that channel
	/// is left alone.
	/// </summary>
	void HounsMonsterCommon()
	{
		AO.Instance.SwitchPlayerControl ("Ammut");
		AO.Instance.SetNewCameraFollowConstraints(-4406,-5788,333,-441,true);
		AO.Instance.EnableCameraFollow();
		Inventory.Instance.addinvSTART("mop");
				
		if(!BackgroundMusic.Instance.BgmOnePlaying)
			BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BikSpookySearching");
	}
	
	/// <summary>
	/// Upper-level layout. UpperFloor goes to y=-2 and TubeInside to y=2.1. Houn4 is moved under
	/// NPC with Baseline enabled. HounsMonsterAreaBottomLevel reverses each of these changes.
	/// </summary>
	IEnumerator HounsMonsterAreaTopLevel()
	{
		yield return null;
		HounsMonsterCommon();

		// Whether Houn4's SpriteTranslator is enabled decides whether a Brownie is granted and the
		// blaster removed, on top of the mop from HounsMonsterCommon.
		if(GameObject.Find ("Houn4").GetComponent<SpriteTranslator>().enabled)
		{	
			Inventory.Instance.addinvSTART("Brownie");
			Inventory.Instance.loseinv("blaster",false);
		}	
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-4995,27));
		
		GameObject.Find("TubeInside").transform.position = new Vector3(-4537,2.1f,-138);
		
		Transform upperFloor = GameObject.Find("UpperFloor").transform;
		Transform houn4 = GameObject.Find("Houn4").transform;
		
		// Only the y coordinate changes; x and z are kept from the current position.
		upperFloor.position = new Vector3(upperFloor.position.x,-2f,upperFloor.position.z);
		houn4.parent = GameObject.Find("NPC").transform;
		houn4.GetComponent<Baseline>().enabled = true;
		
		AO.WarpMoveGlobal("ChompersInDirt", new Vector3(-5837,11,-149));

	}
	
	/// <summary>
	/// Lower-level layout. Houn4 becomes a child of UpperFloor with Baseline off, then UpperFloor
	/// is raised to y=10, so Houn4 moves up with it. TubeInside also goes to y=10, and TubeDoor is
	/// turned on.
	/// </summary>
	IEnumerator HounsMonsterAreaBottomLevel()
	{
		yield return null;
		HounsMonsterCommon();
		
		Transform upperFloor = GameObject.Find("UpperFloor").transform;
		Transform houn4 = GameObject.Find("Houn4").transform;
		
		houn4.GetComponent<Baseline>().enabled = false;
		houn4.parent = upperFloor;

		upperFloor.position = new Vector3(upperFloor.position.x,10f,upperFloor.position.z);
		AO.Instance.Face("Houn4", AO.FacingDir.Left);
		
		GameObject.Find("TubeInside").transform.position = new Vector3(-4537,10f,-138);
		AO.TurnOnTriggerCollider("TubeDoor");
	}
	
	/// <summary>
	/// Waits until the whole bottom-level setup has finished, because yield return on
	/// StartCoroutine waits for it, and then overrides part of it. TubeInside ends at y=-2 instead
	/// of 10. The camera bounds change from (-4406,-5788,333,-441) to (-4406,-5396,3333,-253).
	/// </summary>
	IEnumerator HounsMonsterAreaInsideTube()
	{
		yield return null;
		yield return StartCoroutine(HounsMonsterAreaBottomLevel());
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-4534,-241));
		
		GameObject.Find("TubeInside").transform.position = new Vector3(-4537,-2f,-138);
		
		AO.TurnOnTriggerCollider("Ladder");
		AO.TurnOnTriggerCollider("WheelInTube");
		// TubeDoor was already turned on by the bottom-level setup, and its object state is set to
		// 3 afterwards.
		AO.TurnOnTriggerCollider("TubeDoor");
		
		AO.EnableGridObstacle("TubeWalkingBlocker1");
		AO.EnableGridObstacle("TubeWalkingBlocker2");
		AO.EnableGridObstacle("TubeWalkingBlocker3");
		AO.SetObjectState("TubeDoor",3);
		
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		AO.Instance.SetNewCameraFollowConstraints(-4406,-5396,3333,-253,true);
	}
	
	/// <summary>
	/// There is no saveLoaded check, so DefeatedMercsAroundTable is queued both on fresh entry and
	/// on restore.
	/// </summary>
	IEnumerator DefeatedMercs()
	{
		yield return null;
		ComputerSystemV2.Instance.SetCurrentShipLocation("Space");
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(461.56f,2,51.19f));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector3(556.51f,2,77.2f));
		AO.WarpMoveGlobalAICharacter("Bik",new Vector3(530,2,37.7f));
		
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		
		AO.TurnOnTriggerCollider("Globe,ComputerPanels,NavigationSystem");
		
		AO.Instance.EnableCameraFollow();
		AO.Instance.DisableCameraLimit();
		
		SetSeqToLoad("DefeatedMercsAroundTable");
	}
	
	/// <summary>
	/// The one state that sets autoSave. Saving is allowed first, then the flag is set. The write
	/// itself happens later in AfterStateLoad, if no save is loading then.
	/// </summary>
	IEnumerator DefeatedMercsWandering()
	{
		yield return null;

		ComputerSystemV2.Instance.SetCurrentShipLocation("Space");
		
		// The stars' start speed is set to 700 here, and enginestatus is set to 0. Neither value
		// is changed anywhere else in this class.
		GameObject.Find("MovingStars").particleSystem.startSpeed = 700f;
		ObjectstatesBriberio.Instance.enginestatus = 0;
		AO.TurnOnTriggerCollider("Globe,ComputerPanels,NavigationSystem");
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(461.56f,2,51.19f));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(13,161));
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(51,157));
		
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Tatenen", AO.FacingDir.Top);
		AO.Instance.Face("Bik", AO.FacingDir.Top);

		AO.TurnOffSpriteAndCollider("Houn");
		AO.TurnOffSpriteAndCollider("Houn2");
		AO.TurnOffTriggerCollider("AmmutEnterBridgeHouns");
		
		UnloadHounsObjects();
		
		AO.Instance.PlayCharacterAnim(GameObject.Find("Tatenen"),"Tatenen_BackArmLooping");
		
		AO.Instance.EnableCameraFollow();
		AO.Instance.DisableCameraLimit();
		
		// The engine hum is set on the second music channel at 0.15, and then the main track is
		// changed, so both play under their own calls.
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/ExternalShipSounds/enginehum2",0.15f);
		AO.Instance.ChangeBackgroundMusic("Music/BriberioTheme");

		SaveSystemV1.Instance.SetAllowSaving(true);
		autoSave=true;
		
		AO.Instance.FadeIn(2f);
	}
	
	/// <summary>
	/// Bik's turn before the party. Characters are warped, then face after one frame, then start
	/// looping animations after another. Ends by queuing an autosave named EscapedFromUFO.
	/// </summary>
	IEnumerator BikBeforeBrownieParty()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		
		Inventory.Instance.addinvSTART ("gameboy, woodpiece, coins, toothbrush, bugspray, flashlight");
		Inventory.Instance.loseinv ("fullbatteryBikInv",false);
		
		AO.dialoguebox.ActivateQuestion("exitconv");
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(416,88));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(679,-503));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(791,-250));
		
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Top);
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		
		yield return null;	
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		
		AO.Instance.ChangeBackgroundMusic("Music/BikLonging");
		
		// These two flags are set on every entry, including restores. The custom autosave below
		// still waits for AfterStateLoad and a save that is not loading.
		ObjectstatesBriberio.Instance.TatenenWorkingEngines = true;
		ObjectstatesBriberio.Instance.AmmutCooking = true;
		
		SetCustomAutoSave("EscapedFromUFO");
	}
	
	/// <summary>
	/// Starts the engine hum on the second channel at 0 and then calls FadeInBackgroundMusicTwo(3f,
	/// 0.15f), the same pair used in LeaveBasteEND and ENDWander.
	/// </summary>
	IEnumerator BikBriberioGotoSET()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/ExternalShipSounds/enginehum2",0f);
		AO.Instance.FadeInBackgroundMusicTwo(3f,0.15f);
		
		AO.dialoguebox.ActivateQuestion("exitconv");
		
		// Same list as the earlier Bik states, with unsharpknife added.
		Inventory.Instance.addinvSTART("gameboy, woodpiece, coins, toothbrush, bugspray, flashlight, unsharpknife");
		AO.EnableCharacter("Talandra");
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(497,153));
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(548,153));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(679,-503));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(791,-250));
		
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.Instance.Face("Talandra", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Top);
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		
		yield return null;	

		UnloadHounsObjects();
		
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		
		SetCustomAutoSave("OnTheWayToSET");
	}
	
	/// <summary>
	/// Queues the same sequence name as BriberioPullAwayFromBasteAfterFinalTalkingSeq. The two
	/// differ only in the BriberioState written to briberioPullAwayBaste.stateToLoad, which is set
	/// here before the sequence is queued.
	/// </summary>
	IEnumerator BriberioPullAwayFromBasteCutScene()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		UnloadHounsObjects();
		
		yield return null;
		briberioPullAwayBaste.stateToLoad = GlobalVariablesHolder.BriberioState.BikBriberioGotoSET;
		SetSeqToLoad("briberioPullAwayBaste");
	}
	
	/// <summary>
	/// Like the other cutscene entry states, it sets control, clears the Houns objects, waits one
	/// frame and queues a sequence, with no saveLoaded check.
	/// </summary>
	IEnumerator BriberioPullIntoBasteStation()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		UnloadHounsObjects();
		
		yield return null;
		SetSeqToLoad("OrbitingStationApproach");	
		
	}
	
	IEnumerator BriberioPullAwayFromStation()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		UnloadHounsObjects();
		
		yield return null;
		SetSeqToLoad("PullAwayFromSpaceStationBaste");
	}
	
	IEnumerator SETIntro()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);	
		UnloadHounsObjects();
		
		yield return null;
		SetSeqToLoad("SETIntro");
	}
	
	IEnumerator UFOComesToBaste()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		UnloadHounsObjects();
		AO.camera2d.enabled = false;
		
		
		yield return null;
		SetSeqToLoad("UFOComesToBaste");
	}
	
	IEnumerator UFOLeavesBaste()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.camera2d.enabled = false;
		UnloadHounsObjects();
		
		yield return null;
		SetSeqToLoad("UFOLeavesBaste");
	}
	
	/// <summary>
	/// Warps and facing happen after one frame. The looping animations and camera follow wait one
	/// more frame.
	/// </summary>
	IEnumerator ChasedFromSETToOrbit()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		yield return null;
		
		UnloadHounsObjects();
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(-120,17));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(2,147));
		
		AO.EnableCharacter("Talandra");
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(57,147));
		
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(-115,-36));
		
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		AO.Instance.Face("Talandra", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		
		yield return null;
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		AO.Instance.EnableCameraFollow();
		
		// SETBig is moved to (631,-30,1707) and put on layer 10 before it is turned on. The same
		// steps are used for BasteBig in OrbitBasteEnd.
		GameObject SETBig = GameObject.Find("SETBig");
		SETBig.transform.position = new Vector3(631,-30,1707);
		SETBig.layer = 10;
		AO.TurnOnSprite("SETBig");
		
		BackgroundMusic.Instance.PlayBackgroundMusicTwo();
		
		SetSeqToLoad("FleeingSETPart1");
	}
	
	/// <summary>
	/// BasteBig is placed, scaled to (2,2) and shown. Control then waits a frame before the
	/// parallax is set up and the characters are placed.
	/// </summary>
	IEnumerator OrbitBasteEnd()
	{
		yield return null;
		
		Transform baste = GameObject.Find("BasteBig").transform;
		baste.gameObject.layer = 10;
		
		baste.position = new Vector3(548,-60,-527);
		baste.GetComponent<SpriteTranslator>().scale = new Vector2(2,2);
		
		AO.TurnOnSprite("BasteBig");
		
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		
		yield return null;
		
		// A ParalaxScript with speed 0.2 is added only if there is none, so entering this state
		// again does not stack a second one.
		if(!baste.GetComponent<ParalaxScript>())
		{
			ParalaxScript basteParal = baste.gameObject.AddComponent<ParalaxScript>();
			basteParal.speed = 0.2f;
		}
		
		UnloadHounsObjects();
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(-120,17));
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(-40,42));
		
		AO.EnableCharacter("Talandra");
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(-30,25));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(-115,-36));
		
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		AO.Instance.Face("Talandra", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Left);

		yield return null;
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		AO.Instance.EnableCameraFollow();
		
		AO.TurnOnTriggerCollider("BridgeClickBlocker");
		
		// The hail prompt is shown and blinks every 0.4 seconds, with a repeating sound under the
		// key HailChirp.
		AO.StartZoomedObject("IncomingHail",true);
		GameObject.Find("HailBlink").GetComponent<SpriteTranslator>().StartBlinking(0.4f);
		AO.PlayRepeatingSound("Sounds/Briberio/Hail","HailChirp");
		
	}
	
	IEnumerator BriberioPullAwayFromBasteAfterFinalTalkingSeq()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		yield return null;
		
		UnloadHounsObjects();
		
		// Uses the same sequence as BriberioPullAwayFromBasteCutScene, but sets stateToLoad to
		// LeaveBasteEND.
		briberioPullAwayBaste.stateToLoad = GlobalVariablesHolder.BriberioState.LeaveBasteEND;
		SetSeqToLoad("briberioPullAwayBaste");
	}
	
	/// <summary>
	/// Music, control and camera are set first. Characters are warped, face after one frame, and
	/// Ammut's loop starts after a second frame. The sequence is queued only after a third yield,
	/// so it is stored before AfterStateLoad can start it only if that runs later.
	/// </summary>
	IEnumerator LeaveBasteEND()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/ExternalShipSounds/enginehum2",0f);
		AO.Instance.FadeInBackgroundMusicTwo(3f,0.15f);	
		
		AO.DisableCharacter("Talandra");
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		AO.dialoguebox.ActivateQuestion("exitconv");
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(416,88));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(528,99));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(463,113));
		
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Bottom);
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		
		yield return null;	
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		
		UnloadHounsObjects();

		yield return null;
		SetSeqToLoad("AfterBasteEndingDialogue");
	}
	
	/// <summary>
	/// Same positions as BikBriberioGotoSET, without Talandra. It ends with a 2-second fade-in and
	/// queues no sequence.
	/// </summary>
	IEnumerator ENDWander()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/ExternalShipSounds/enginehum2",0f);
		AO.Instance.FadeInBackgroundMusicTwo(3f,0.15f);			
		BriberioFunctions.DisableExteriorShipCam();
		AO.DisableCharacter("Talandra");
		
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.Instance.EnableCameraFollow();
		
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(416,88));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(679,-503));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(791,-250));
		
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		AO.Instance.Face("Tatenen", AO.FacingDir.Top);
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		
		yield return null;
		
		AO.Instance.FadeIn(2f);
	}
	
	/// <summary>
	/// A fresh entry queues AsteroidApproach. On restore, after three frames, walking is disabled,
	/// the hack probe prompt is shown, and waitforsaveASApp replays the looping animations once
	/// loading ends.
	/// </summary>
	IEnumerator UFOAsteroidApproach()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		UnloadHounsObjects();
		AO.DisableCharacter("Bik");
		AO.DisableCharacter("Talandra");
		
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/AsteroidTheme");

		if(!SaveSystemV1.Instance.saveLoaded) SetSeqToLoad("AsteroidApproach");
		
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(-114,-37));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-117,24));
		
		yield return null;

		AO.Instance.Face("Tatenen", AO.FacingDir.Left);
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		yield return null;
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		
		AO.TurnOnTriggerCollider("BridgeClickBlocker");
		
		yield return null;

		if(SaveSystemV1.Instance.saveLoaded)
		{
			AO.Instance.DisablePlayerCharacterWalking();
			AO.TurnOnTriggerCollider("BridgeClickBlocker");
			AO.StartZoomedObject("HackProbeText",true);
			GameObject.Find("HackBlink").GetComponent<SpriteTranslator>().StartBlinking(0.4f);
			StartCoroutine(waitforsaveASApp());
		}
	}
	/// <summary>
	/// Polls once per frame while saveLoaded is true, then starts both looping animations again.
	/// </summary>
	IEnumerator waitforsaveASApp(){
		while(SaveSystemV1.Instance.saveLoaded) yield return null;
		
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
	}
	
	/// <summary>
	/// The sequence is queued before the coroutine's only yield.
	/// </summary>
	IEnumerator UFOAsteroidEscape()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Ammut);
		UnloadHounsObjects();
		
		SetSeqToLoad("AsteroidEscape");
		
		yield return null;
	}
	
	/// <summary>
	/// Reuses the BasteBig object by changing its sprite to Earth. It is given the same (90,0,0)
	/// rotation as ExteriorShipCamera, which sits about 1800 units away at (11152,-14680,2554).
	/// </summary>
	IEnumerator UFOsAroundEarth()
	{
		BriberioFunctions.EnableExteriorShipCam();
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		
		GameObject earth = GameObject.Find("BasteBig");
		AO.ChangeSprite(earth,"Earth");
		earth.transform.localEulerAngles = new Vector3(90,0,0);
		earth.transform.position = new Vector3(10560,-16522,1657);
		earth.GetComponent<SpriteTranslator>().enabled = true;
		
		GameObject cam = GameObject.Find("ExteriorShipCamera");
		cam.transform.localEulerAngles = new Vector3(90,0,0);
		cam.transform.position = new Vector3(11152,-14680,2554);
		
		yield return null;
		
		AO.Instance.FadeIn(4);
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/UFOEncounterInSpace",false);
		
		SetSeqToLoad("UFOsAroundEarth");
	}
	
	/// <summary>
	/// Only HounsInterior is checked. If it is already gone, the other three names are not looked
	/// up at all. Unity destroys objects at the end of the frame, so a Find in the same frame after
	/// this call still returns HounsInterior.
	/// </summary>
	void UnloadHounsObjects()
	{
		if(GameObject.Find("HounsInterior")==null)
			return;
		
		Destroy(GameObject.Find("HounsInterior"));
		Destroy(GameObject.Find("HounsNPC"));
		Destroy(GameObject.Find("BackgroundHounsMonsterAreaBackWall"));
		Destroy(GameObject.Find("HounVesselInterior"));
	}
	
	/// <summary>
	/// Runs only when completedSandwichPuzzle is true. It hides all three bread and tray props and
	/// sets the fridge to state 2, the same value used when hasLunchMeat is true.
	/// </summary>
	void DisableSandwichPuzzle()
	{
		AO.TurnOffSpriteAndCollider("BreadSliceTatenenTable");
		AO.TurnOffSpriteAndCollider("BreadSlice");
		AO.TurnOffSpriteAndCollider("metalTray");
		AO.SetObjectState("fridge",2);
	}
	
	/// <summary>
	/// Public, and also called from ImplementState and CheckForSandwhichPuzzle. Each prop is turned
	/// on while its has-flag is false and off while it is true, and the fridge gets state 1 or 2
	/// from hasLunchMeat. Example: puzzle not completed, hasBreadSlice true, all other flags false
	/// gives BreadSlice off, the table slice and tray on, and fridge state 1.
	/// </summary>
	public void EnableSandwichPuzzle()
	{
		if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle))
		{	
			if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasBreadSlice))
				AO.TurnOnSpriteAndCollider("BreadSlice");
			else
				AO.TurnOffSpriteAndCollider("BreadSlice");
			
			if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasBreadSliceTatenenTable))
				AO.TurnOnSpriteAndCollider("BreadSliceTatenenTable");
			else
				AO.TurnOffSpriteAndCollider("BreadSliceTatenenTable");
			
			if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasMetalTray))
				AO.TurnOnSpriteAndCollider("metalTray");
			else
				AO.TurnOffSpriteAndCollider("metalTray");
			
			if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasLunchMeat))
				AO.SetObjectState("fridge",1);
			else	
				AO.SetObjectState("fridge",2);
		}
		else
		{
			DisableSandwichPuzzle();
		}
		
	}
}
