/*
 * Sets up the bridge scene with Bik in control and saving allowed. Camera follow and limits are
 * turned off, the camera is placed at a fixed point, and new bounds are set. Two music tracks are
 * started, and the three bridge aliens are positioned, turned and animated. AfterStateLoad then
 * starts the sequence of the same name, which plays out on this setup.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class State_UFOInternal_BridgeFoundBriberio : DefaultSceneStateClass 
{
	
	public override void SetupState()
	{
		stateName = "BridgeFoundBriberio";
		SaveSystemV1.Instance.SetAllowSaving(true);
	}	
	
	public override IEnumerator ImplementState() 
	{
		yield return null;
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		// The single-frame yields put the control switch, the camera changes and the camera move
		// on separate frames.
		yield return null;
		
		AO.Instance.DisableCameraFollow();
		AO.Instance.DisableCameraLimit();
		yield return null;
		
		
		// A duration of 0 places the camera at (3954, 1333) at once. The coroutine is awaited, so
		// the new constraints are only applied after the move.
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime (new Vector2 (3954, 1333), 0));
		
		
		AO.Instance.SetNewCameraFollowConstraints(4264f,3671,1494,1010, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.Instance.ChangeBackgroundMusic("Music/AlienBridgeSound", 0, false);
		AO.Instance.FadeInBackgroundMusic(2, 0.5f);
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Music/UFOEncounterInSpace");
		// AlienBridge2 is warped, and one frame passes before all three aliens are turned to face.
		AO.WarpMoveGlobalAICharacter("AlienBridge2", new Vector2(4038f, 1293f));
		
		yield return null;
		
		AO.Instance.Face("AlienBridge1", AO.FacingDir.Top);
		AO.Instance.Face("AlienBridge2", AO.FacingDir.Top);
		AO.Instance.Face("AlienBridge3", AO.FacingDir.Bottom);
		
		GameObject Alien3 = GameObject.Find("AlienBridge3");
		AO.Instance.PlayCharacterAnim(Alien3, "UFO_Alien_FrontPush");
		
		ScanLines.Instance.StartScan();

		
	}
	
	public override void AfterStateLoad()
	{
		SequenceController.Instance.StartSequence("BridgeFoundBriberio");
	}

}
