/*
 * Opening state for the asteroid scene. It pauses the Briberio ship, hides controls and radar,
 * sets the first objective and places the planet and UFO1 at fixed coordinates. It then enables
 * camera following and makes UFO1 the primary enemy radar target. After one frame it starts
 * Opening_AsteroidField_SpaceSequence, whose end unpauses the ship and shows the controls again.
 */
using UnityEngine;
using System.Collections;

public class State_AsteroidTest_Default : DefaultSceneStateClass 
{
	public override void SetupState()
	{
		stateName="Default";
	}
	
	public override IEnumerator ImplementState()
	{
		GameObject.Find("Briberio").GetComponent<StearShip>().PauseShip(true);
		HideSpaceControls.Instance.HideControlsANDRadar();
		
		SpaceCameraController spaceCamCon = Camera.main.transform.parent.GetComponent<SpaceCameraController>();
		// The count of 10 matches the total that ProbeDataPickup checks against.
		SpaceReadout.Instance.UpdateCurrentObjective("Collect 10 probe cores.");
		
		
		Transform planet = GameObject.Find("Planet").transform;
		planet.transform.position = new Vector3(-55955f, -75490f, -180854f);
		
		Transform ufo = GameObject.Find("UFO1").transform;
		ufo.position = new Vector3(0f, 8589f, -189088f);
		
		spaceCamCon.GetComponent<ShipCameraFollow>().enabled = true;
		
		
		RadarControl.Instance.NewTarget(GameObject.Find("UFO1").transform, RadarControl.TargetType.enemy, "Umarian abduction Ship");
		RadarControl.Instance.DirectlySetNewPrimaryTarget(GameObject.Find("UFO1").transform);
        	
		
		// One frame passes between this setup and the start of the sequence.
		yield return null;
		
		SequenceController.Instance.StartSequence("Opening_AsteroidField_SpaceSequence");
		
		
	}
	
	
	

	
}
