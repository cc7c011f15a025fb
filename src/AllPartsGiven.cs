/*
 * gotallparts takes the IdentKey out of the inventory, starts the chase music and fades out.
 * AfterExit then runs afterexitcontin, which hands control to Ammut and loads the ChaseScene
 * state. It runs a fixed stretch of random spawning and blaster fire, drives the vehicle off
 * during a fade, and sets the Briberio state before loading that level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ends the station level: a timed chase scene, then a fade out and a load of Briberio.
/// </summary>
public class AllPartsGiven : DefaultEventSequence 
{
	IEnumerator gotallparts()
	{
		Inventory.Instance.loseinv("IdentKey", false);
		
		AO.Instance.ChangeBackgroundMusic("Music/BasteOrbitingStationChaseSequence");
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(3f);
	}

	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()
	{
		AO.MouseWaitIcon(true);
		StartCoroutine(afterexitcontin());
	}
	
	IEnumerator afterexitcontin()
	{
		AO.Instance.SwitchPlayerControl("Ammut");
		SceneStatesController.Instance.SetState("ChaseScene");
		
		// Polls each frame until the ChaseScene state finishes loading, so the objects found below
		// belong to the new state.
		while(SceneStatesController.stateLoading)
			yield return null;
		
		AO.MouseWaitIcon(true);
		AO.Instance.FadeIn(2f);
		
		GameObject vehicle = GameObject.Find("AmmutsVehicleContainer");
		AO.TurnOffTriggerCollider("AmmutsVehicleContainer");
		
		Dictionary<float, int> shufflebag = new Dictionary<float, int>();
		shufflebag[1f] = 45;
		shufflebag[2f] = 35;
		shufflebag[1f] = 15;
		shufflebag[.5f] = 5;
		GameObject.Find("ChaseArea").GetComponent<ChaseSpawner>().StartRandomSpawning(shufflebag);
		
		vehicle.GetComponent<ChaseModeFireBlaster>().StartRandomFire();
		vehicle.animation.Play("EscapeUpDownAni");
		
		// The chase lasts 12 seconds, after which firing, spawning and user steering are stopped
		// together before the scripted exit.
		yield return new WaitForSeconds(12f);
		vehicle.GetComponent<ChaseModeFireBlaster>().StopRandomFire();
		GameObject.Find("ChaseArea").GetComponent<ChaseSpawner>().StopAllSpawning();
		vehicle.GetComponent<ChaseUserController>().enabled = false;
		
		// The vehicle moves to x 2989 and keeps its z during the 3-second fade-out. The music then
		// fades over 3 seconds, and 5 more seconds pass, so the load starts 8 seconds after the
		// fade begins.
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(2989f, vehicle.transform.position.z), vehicle, 3f));
		AO.Instance.FadeOut(3f);
		yield return new WaitForSeconds(3f);
		BackgroundMusic.Instance.FadeOutBackgroundMusic(3f);
		yield return new WaitForSeconds(5f);
		// The Briberio state is stored before LoadNewLevel is called.
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.BriberioPullAwayFromStation;
		AO.LoadNewLevel("Briberio");
	}
}
