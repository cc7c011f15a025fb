/*
 * Shows a UFO drifting down past the planet outside the ship, then loads the farm level at the
 * puzzle start. The coroutine starts the scan lines and music, places the camera, light, UFO and
 * planet, and starts a long camera rotation and a slow spin of the sphere. Six seconds later it
 * lowers the UFO over 26 seconds. It starts the fade at 29 seconds and waits until 37 seconds.
 */
using UnityEngine;
using System.Collections;

public class UFOComesToBaste : DefaultEventSequence
{

	IEnumerator ani()
	{
		ScanLines.Instance.StartScan();
		AO.Instance.ChangeBackgroundMusic("Music/UFOEncounterInSpace", 1.0f, true);
		
		// The camera is placed only after one frame, and the UFO is positioned only after another
		// frame.
		yield return null;
		
		GameObject shipCam = GameObject.Find("ExteriorShipCamera");
		shipCam.transform.localEulerAngles = new Vector3(90,0,0);
		shipCam.transform.position = new Vector3(7000,0,0);
		BriberioFunctions.EnableExteriorShipCam();
		GameObject.Find("LightCampArea").transform.localEulerAngles = new Vector3(0, 243, 154);
		
		GameObject UFO = GameObject.Find("UFO1");
		UFO.transform.localEulerAngles = new Vector3(90,0,0);
		UFO.transform.localScale = new Vector3(1f, 1f, 1f);
		
		yield return null;
		UFO.transform.position = new Vector3(6951, -23, 29);
		UFO.transform.Find("Sphere01").renderer.enabled = true;
		GameObject baste = GameObject.Find("BasteBig");
		
		
		baste.transform.position = new Vector3(9052,-6053,1657);
		baste.transform.localEulerAngles = new Vector3(90,0,0);
		AO.TurnOnSprite("BasteBig");
		
		iTween.RotateTo(shipCam, iTween.Hash("islocal", true, "y", 340, "time", 33, "easetype", iTween.EaseType.linear));  //for precise planet movement
		// iTween's RotateBy counts in full turns, so -0.4 turns the sphere by 144 degrees over 35
		// seconds.
		iTween.RotateBy(UFO.transform.Find("Sphere01").gameObject, iTween.Hash("islocal", true, "y", -.4f, "time", 35, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(6);
		// The move is not awaited. It ends at 32 seconds, while the screen is fading out.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO.transform, new Vector3(6951, -193, 29), 26));
		yield return new WaitForSeconds(23);
		AO.Instance.FadeOut(3);
		// Music fades over 6 seconds, twice as long as the picture. The 8-second wait covers both.
		AO.Instance.FadeOutBackgroundMusic(6);
		yield return new WaitForSeconds(8);
		
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()   
    {
        AO.LoadNewLevel("BasteFarm", "BikPuzzleBegin");
    }
}
