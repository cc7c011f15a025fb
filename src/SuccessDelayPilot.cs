/*
 * Plays a fade-to-black cutscene outside the ship, then sends the player back to the farm. The
 * coroutine switches on the exterior camera and places the planet sprite, two fighters, three
 * enemy fighters and the ship model. Three things then run at once on timers: slow camera and ship
 * rotations, timed flights of the fighters, and a fade in and out. Timing is measured from when
 * the fade-in starts. The two fighters leave at 2 and 2.5 seconds and the three enemy fighters
 * leave at 6.5 seconds. The fade-out starts at 11.5 seconds. After the sequence ends, AfterExit
 * stores the new farm state and loads the farm level.
 */
using UnityEngine;
using System.Collections;

public class SuccessDelayPilot : DefaultEventSequence
{
	IEnumerator flee()
	{
		AO.Instance.FadeOut(2);
		// Waits 0.1 seconds longer than the 2-second fade, so the objects below are moved only
		// after the screen is fully dark.
		yield return new WaitForSeconds(2.1f);
		BriberioFunctions.EnableExteriorShipCam();
		BriberioFunctions.EnableExteriorShipCam();
		
		//trying to cut off foating point errors
		Transform shipCam = GameObject.Find("ExteriorShipCamera").transform;
		shipCam.localEulerAngles = new Vector3(90,0,0);
		
		// Waits one frame after enabling the exterior camera before the scene objects are placed.
		yield return null;
		Transform baste = GameObject.Find("BasteBig").transform;
		Destroy(baste.GetComponent<ParalaxScript>());
		baste.gameObject.layer = 16; //get rid of parallax for when spack comes up after
		baste.localEulerAngles = new Vector3(90,0,0);
		// Places the planet sprite far below the camera at scale 9. It was taken off the parallax
		// layer above, so it stays where it is put.
		baste.position = new Vector3(7155,-11701f,1657);
		baste.GetComponent<SpriteTranslator>().scale = new Vector2(9,9);
		
		SpriteTranslator fighter3 = GameObject.Find("SETFighter3").GetComponent<SpriteTranslator>();
		SpriteTranslator fighter1 = GameObject.Find("SETFighter").GetComponent<SpriteTranslator>();
		SpriteTranslator basteFighter1 = GameObject.Find("BasteFighter").GetComponent<SpriteTranslator>();
		SpriteTranslator basteFighter2 = GameObject.Find("BasteFighter2").GetComponent<SpriteTranslator>();
		SpriteTranslator basteFighter3 = GameObject.Find("BasteFighter3").GetComponent<SpriteTranslator>();
		
		basteFighter1.transform.position = new Vector3(2413,-1573,3394);
		basteFighter2.transform.position = new Vector3(2161,-1573,2993);
		basteFighter3.transform.position = new Vector3(1744,-1573,3750);
		basteFighter1.transform.localEulerAngles = new Vector3(90,340,0);
		basteFighter2.transform.localEulerAngles = new Vector3(90,340,0);
		basteFighter3.transform.localEulerAngles = new Vector3(90,340,0);
		
		fighter3.enabled = true;
		fighter3.transform.position = new Vector3(4035,-1828,1990);
		fighter3.transform.localEulerAngles = new Vector3(90,347,0);
		
		fighter1.enabled = true;
		fighter1.transform.position = new Vector3(4552,-2010,2576);
		// This is the only fighter given a negative x scale. The other sprites keep their existing
		// scale.
		fighter1.scale = new Vector2(-2f,2f);
		fighter1.transform.localEulerAngles = new Vector3(90,347,0);
		
		Transform lat = GameObject.Find("BriberioExterior").transform;
		Transform innerLat = lat.Find("BriberioCutScenes");
		lat.position = new Vector3(7156,-2657f,1615);
		lat.localEulerAngles = Vector3.zero;
		innerLat.localEulerAngles = new Vector3(17,87,76);
		innerLat.Find("Spaceship2/Engines").gameObject.SetActive(false);
		
		shipCam.position = new Vector3(6167,3204,2017);
		// Both 13-second linear rotations start here, before the fade-in. They run alongside every
		// later step and finish at about the time the final fade-out completes.
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("y", 355, "islocal", true, "time", 13, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(innerLat.gameObject, iTween.Hash("y", 18, "islocal", true, "time", 13, "easetype", iTween.EaseType.linear));
		
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2);
		// Each move starts its own coroutine and is not awaited. The waits between them set the
		// order: fighter1 arrives at 8 seconds and fighter3 at 8.5.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(10213,-2010,753), 6));
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter3.transform, new Vector3(10241,-1828,-67), 6));
	
		yield return new WaitForSeconds(4);
		// The enemy fighters are enabled only now, 4 seconds after fighter3 set off. Until now
		// they sat hidden at the positions set above.
		basteFighter1.enabled = true;
		basteFighter2.enabled = true;
		basteFighter3.enabled = true;
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(basteFighter1.transform, new Vector3(10292,-2010,984), 6));
		// This fighter takes 5 seconds instead of 6, so it arrives at 11.5 seconds, just as the
		// fade-out starts. The other two arrive during the fade.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(basteFighter2.transform, new Vector3(10213,-2010,650), 5));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(basteFighter3.transform, new Vector3(10191,-2010,332), 6));
		
		yield return new WaitForSeconds(5);
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.1f);
		// The exterior camera is turned off while the screen is black, and the fade-in then shows
		// the view that is active next.
		BriberioFunctions.DisableExteriorShipCam();
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.1f);
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()
	{ 
		// The farm state is set before the level load. The same name is passed as the second
		// argument to LoadNewLevel.
		GlobalVariablesHolder.Instance.CurrentBasteFarmState = GlobalVariablesHolder.BasteFarmState.BackAtFarmAfterSETBattle;
		AO.LoadNewLevel("BasteFarm", "BackAtFarmAfterSETBattle");
    }
}
