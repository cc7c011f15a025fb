/*
 * Sets up the Quadrant1 hall with saving disabled. On a fresh arrival (no save loaded) the screen
 * first fades out over 2 seconds. The coroutine then sets the camera constraints and clipping
 * planes, warps the player, turns Ammut to face down, sets the zoom and music, and fades in over 2
 * seconds. AfterStateLoad starts the "FirstEnterHall" sequence only on that fresh arrival.
 */
using UnityEngine;
using System.Collections;

//this is the setup of the ufo interior scene that takes place via state loader
public class State_UFOInternal_Quadrant1 : DefaultSceneStateClass 
{		
    public State_UFOInternal_Quadrant1()
	{
	}	

    public override void SetupState()
    {
        stateName = "Quadrant1";
    }
	
	//sets up the room based on the save file
    public override IEnumerator ImplementState()
    {			
		SaveSystemV1.Instance.allowSaving = false;
		AO.MouseWaitIcon(true);
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			AO.Instance.FadeOut(2);
			yield return new WaitForSeconds(2);
		}
		// Clipping planes are matched right after the camera constraints change, so both use the
		// same limits.
		AO.Instance.SetNewCameraFollowConstraints(4927,-658,879,667, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector3(-547,3.4f,750.5f));
		yield return null;
		AO.Instance.Face("Ammut",AO.FacingDir.Bottom);
		// The half-second wait follows the frame in which the player was warped and Ammut turned.
		yield return new WaitForSeconds(.5f);
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		AO.Instance.ChangeBackgroundMusic("Music/UFOInternalAmmutWalking");
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/EngineRumbleLow3", 0.6f);
		BackgroundMusic.Instance.ChangePitchBackgroundTwo(.93f);
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2);
    }	
	
	public override void AfterStateLoad()
	{
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			SequenceController.Instance.StartSequence("FirstEnterHall");
		}
	}
}
