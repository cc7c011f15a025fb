/*
 * Moves the player out through the door named by subState, with saving turned off and a fade out
 * and in around the move. Each door case warps the player to a fixed point and triggers the
 * CubeHide on that door's cube as if it were clicked. Door1 also stops a side sequence, and Door2
 * stops a side sequence, two animations and a looping sound. Afterwards the zoom and camera bounds
 * are reset, the rumble music restarts, and the state name is overridden to "Quadrant1".
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;
using System.Collections.Generic;

public class State_UFOInternal_ExitRooms : DefaultSceneStateClass 
{

	static Dictionary<string, int> bul;
	
	public override void SetupState()
	{
		stateName = "ExitRooms";
	}	
	
	public override IEnumerator ImplementState(string subState) 
	{
		// Saving is switched off for the whole exit and is not turned back on in this state.
		SaveSystemV1.Instance.allowSaving = false;
		AO.MouseWaitIcon(true);
		// On a loaded save the fade-out and its two-second wait are skipped.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			AO.Instance.FadeOut(2);
			yield return new WaitForSeconds(2);
			AO.MouseWaitIcon(true);
		}

		
		AO.Instance.EnableCameraFollow();
		
		// A subState that matches none of the four door names warps nothing, but everything after
		// the switch still runs.
		switch(subState)
		{
		case "Door1":
			AO.WarpMoveGlobalPlayerCharacter(new Vector3(2,2,754f));
			Transform door1Cube = GameObject.Find("longCubeDoor1").transform;
			// OnInputDown is called directly, acting as a click on the cube's hit collider.
			door1Cube.Find("BlasterProjectileHitCollider").GetComponent<CubeHide>().OnInputDown();
			SecondarSequenceRunner.Instance.StopSideSequence("BrainWAlienRepairing");		
			break;
			
			
		case "Door2":
			AO.WarpMoveGlobalPlayerCharacter(new Vector3(865,2,759));
			
			GameObject.Find("PowerAnimation").animation.Stop();
			GameObject.Find("PlasmaCouplingAnimation").animation.Stop();
			
			SoundEffects.StopRepeatingSound("MainPowerUnit", 1f);
			
			Transform door2Cube = GameObject.Find("Cube2Door2").transform;
			door2Cube.Find("BlasterProjectileHitCollider").GetComponent<CubeHide>().OnInputDown();
			SecondarSequenceRunner.Instance.StopSideSequence("BrainWAlienRepairSecond");
			break;
			
			
		case "Door3":
			AO.WarpMoveGlobalPlayerCharacter(new Vector3(2210,2,759));
			
			Transform door3Cube = GameObject.Find("longCubeDoor3").transform;
			door3Cube.Find("BlasterProjectileHitCollider").GetComponent<CubeHide>().OnInputDown();
			break;
			
		case "Door4":
			AO.WarpMoveGlobalPlayerCharacter(new Vector3(2934,2,759));
			
			Transform door4Cube = GameObject.Find("longCubeDoor3").transform;
			door4Cube.Find("BlasterProjectileHitCollider").GetComponent<CubeHide>().OnInputDown();
			break;
		}
		
		// Half a second passes after the warp before the zoom and camera bounds are reset.
		yield return new WaitForSeconds(0.5f);

		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		AO.Instance.SetNewCameraFollowConstraints(4927f, -658f, 879, 667, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.Instance.FadeIn(2);
		
		yield return new WaitForSeconds(2);
		
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/EngineRumbleLow3",0.6f);//low rumble to cover cracks
		BackgroundMusic.Instance.ChangePitchBackgroundTwo(0.93f);
		AO.controlcenter.GetComponent<SceneStatesController>().OverrideStateName("Quadrant1");
		
		// When the end action sequence is already running, the wait cursor, the pointer mode and
		// FastForward are left untouched.
		if(!EndActionSequence.EndActionSeqTriggered)//if the sequence was triggered already this is false and dont want it interupted
		{
			AO.MouseWaitIcon(false);
			AO.cursor.CursorPointerMode(true);
			FastForward.Instance.Align();
		}
		
	}


}
