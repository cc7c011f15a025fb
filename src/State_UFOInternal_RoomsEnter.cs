/*
 * Sets up one of the UFO side rooms, chosen by subState "Door1" to "Door4". On a fresh arrival
 * Ammut first walks toward that door while the screen fades. On a save load, control goes to Ammut
 * and the probes are engaged. Each door then sets its own camera and places the player; Door1 and
 * Door2 also start room effects and side sequences on fresh arrivals. The fade-in and hiding of
 * the wait icon happen only on fresh arrivals. ProbesStart is a separate static coroutine that
 * Door1 starts to move the conveyor probes.
 */
using UnityEngine;
using System.Collections;

//this is the setup of the ufo interior scene that takes place via state loader
public class State_UFOInternal_RoomsEnter : DefaultSceneStateClass 
{	
    public State_UFOInternal_RoomsEnter()
	{
	}	

    public override void SetupState()
    {
        stateName = "RoomsEnter";
    }
	
	//sets up the room based on the save file
    public override IEnumerator ImplementState(string subState)
    {			
		SaveSystemV1.Instance.allowSaving = true;
		AO.MouseWaitIcon(true);
		FastForward.Instance.Hide();
		if(SaveSystemV1.Instance.saveLoaded)
		{	
			// Only on a save load is control switched to Ammut here; a fresh arrival keeps the
			// current player.
			AO.Instance.SwitchPlayerControl(AO.Players.Ammut);
		}
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/EngineRumbleLow3", 0.6f);
		BackgroundMusic.Instance.ChangePitchBackgroundTwo(.93f);
		
		//walks ammut to the door
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			// Each door sends Ammut to its own X at Z 950. A subState matching no case walks
			// nowhere, but the fade still runs.
			switch (subState)
            {
                case "Door1":
					AO.Instance.AIWalkToPointNoYield(new Vector3(2.8f, 2f, 950f));
					break;
				case "Door2":
					AO.Instance.AIWalkToPointNoYield(new Vector3(865f, 2f, 950f));
                    break;
				case "Door3":
					AO.Instance.AIWalkToPointNoYield(new Vector3(2213f, 2f, 950f));
                    break;
				case "Door4":
					AO.Instance.AIWalkToPointNoYield(new Vector3(2977.518f, 2f, 950f));
                    break;
	        }				
			AO.Instance.FadeOut(2);
			// Waiting 2.1 seconds runs just past the 2-second fade before the room is rearranged.
			yield return new WaitForSeconds(2.1f);
		}
		
		//setups the camera depending on the door
        switch (subState)
        {
            case "Door1":
				AO.Instance.SetNewCameraFollowConstraints(327,-194,1845,1010, true);
				ClippingPlanesController.Instance.MatchCamFollowLimits();
                break;
				case "Door2":
				AO.Instance.SetNewCameraFollowConstraints(1059f,665f,1355f,1010f, true);
					ClippingPlanesController.Instance.MatchCamFollowLimits();
                break;
				case "Door3":
					AO.Instance.SetNewCameraFollowConstraints(2402,2010,1355,1010, true);
					ClippingPlanesController.Instance.MatchCamFollowLimits();
                break;
				case "Door4":
					AO.Instance.AIWalkToPointNoYield(new Vector3(2977.518f, 2f, 950f));
                break;				
        }
		
		//when a save is loaded engages probes
		if(SaveSystemV1.Instance.saveLoaded)
		{
			// Probes are enabled directly only when loading a save; a fresh Door1 arrival uses
			// ProbesStart instead.
			UFOInternal_StateMethods.Instance.EngageProbes();
		}
		
		yield return null;
		//puts fig in a door location
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		switch (subState)
        {
            case "Door1":
					AO.WarpMoveGlobalPlayerCharacter(new Vector3(0,2,1156));
				if(!SaveSystemV1.Instance.saveLoaded)
				{
					StartCoroutine(ProbesStart());
				}
				// The repair side sequence runs on a fresh arrival only while
				// BrainWashedAlienInPowerRoom is still false.
				if(!ObjectstatesUFOInternal.Instance.BrainWashedAlienInPowerRoom && !SaveSystemV1.Instance.saveLoaded)
				{
					SecondarSequenceRunner.Instance.RunSideSequence("BrainWAlienRepairing", true);
				}
                break;
				case "Door2":
					AO.WarpMoveGlobalPlayerCharacter(new Vector3(865,2.1f,1156));
					if(!SaveSystemV1.Instance.saveLoaded)
					{
						// On a fresh Door2 arrival the power and plasma animations and the looping
						// hum (volume 0.06) depend on powerOn. Room2Bak's toggleOnLoad runs either
						// way.
						if(AO.controlcenter.GetComponent<ObjectstatesUFOInternal>().powerOn)
						{
						    //turns on the power unit animation
						    GameObject.Find("PowerAnimation").animation.Play();
							GameObject.Find("PlasmaCouplingAnimation").animation.Play();
						}
						    //plays the luminosity part of the power unit bubble
						    GameObject room2Bak = GameObject.Find("Room2Bak");
						    room2Bak.GetComponent<PowerUnitWatcherJSTranslater>().toggleOnLoad();
						
						if(ObjectstatesUFOInternal.Instance.powerOn)
						{
					        SoundEffects.PlayRepeatingSound("Sounds/UFO Internal/MainPowerUnit","MainPowerUnit", 0.06f);
						}
						}

					
						//spawns the alien if he needs to be brought back to life
					    if(ObjectstatesUFOInternal.Instance.BrainWashedAlienInPowerRoom && !SaveSystemV1.Instance.saveLoaded)
					    {
						    AO.WarpMoveGlobalAICharacter("BrainWashedAlien", new Vector2(780,1203));
							yield return null;
							AO.Instance.Face("BrainWashedAlien",AO.FacingDir.Left);
							yield return null;
							SecondarSequenceRunner.Instance.RunSideSequence("BrainWAlienRepairSecond", true);
					    }
					
				
						// For Door2, on save load as well, camera follow is turned off and the
						// main camera is fixed at X 866.8, above the player's X of 865.
						AO.Instance.DisableCameraFollow();
						AO.WarpMoveGlobal("Main Camera",new Vector3(866.8f,400,1178));
					
		
                break;
				case "Door3":
					AO.WarpMoveGlobalPlayerCharacter(new Vector3(2213,2.1f,1156));
                break;
				case "Door4":
					AO.WarpMoveGlobalPlayerCharacter(new Vector3(3008.976f,2,1248.862f));
                break;				
        }		
		AO.MouseWaitIcon(true);
		// On a save load neither the fade-in nor the hiding of the wait icon happens here.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2);
		}
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			AO.MouseWaitIcon(false);
		}
    }	
	
	//starts the probes
	public static IEnumerator ProbesStart()
	{
		// Nothing moves if the conveyor in room 1 was already stopped. Otherwise both probes reset
		// to local (-213, 105, 0), and the second probe starts 4.5 seconds after the first.
		if(ObjectstatesUFOInternal.Instance.StoppedConveyorRoom1)
		{
			yield break;
		}
		GameObject probe1 = GameObject.Find("DeactiveProbeOnConveyor1");
		GameObject probe2 = GameObject.Find("DeactiveProbeOnConveyor2");
		probe2.transform.localPosition = new Vector3(-213,105,0);
		probe1.transform.localPosition = new Vector3(-213,105,0);
		probe1.animation.Play();
		yield return new WaitForSeconds(4.5f);
		probe2.animation.Play();
	}
}
