/*
 * Plays the same space shot as UFOComesToBaste, but the UFO rises and then jumps away. The camera
 * starts 100 units further along x and slides back to 7000 over 13 seconds. Meanwhile the UFO
 * rises from -293 to -193 over 10 seconds. After the rise, a jump sound plays and the UFO flies
 * far off in 2 seconds. The scene then fades and loads the farm level in the defeated state.
 */
using UnityEngine;
using System.Collections;

public class UFOLeavesBaste : DefaultEventSequence
{

	IEnumerator ani()
	{
		ScanLines.Instance.StartScan();
		AO.Instance.ChangeBackgroundMusic("Music/UFOEncounterInSpace", 1.0f, true);
		
		yield return null;
		
		GameObject shipCam = GameObject.Find("ExteriorShipCamera");
		shipCam.transform.localEulerAngles = new Vector3(90,0,0);
		shipCam.transform.position = new Vector3(7100,0,0);
		BriberioFunctions.EnableExteriorShipCam();
		GameObject.Find("LightCampArea").transform.localEulerAngles = new Vector3(0, 243, 154);
		
		GameObject UFO = GameObject.Find("UFO1");
		UFO.transform.localEulerAngles = new Vector3(90,0,0);
		UFO.transform.localScale = new Vector3(1f, 1f, 1f);
		
		yield return null;
		UFO.transform.position = new Vector3(6951, -293, 29);
		UFO.transform.Find("Sphere01").renderer.enabled = true;
		GameObject baste = GameObject.Find("BasteBig");
		
		
		baste.transform.position = new Vector3(9052,-6053,1657);
		baste.transform.localEulerAngles = new Vector3(90,0,0);
		AO.TurnOnSprite("BasteBig");
		
		iTween.RotateTo(shipCam, iTween.Hash("islocal", true, "y", 340, "time", 33, "easetype", iTween.EaseType.linear));  //for precise planet movement
		iTween.RotateBy(UFO.transform.Find("Sphere01").gameObject, iTween.Hash("islocal", true, "y", -.4f, "time", 35, "easetype", iTween.EaseType.linear));
		
		// The camera slide is not awaited, but the UFO rise is, so the jump starts at 10 seconds
		// while the camera is still moving.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(shipCam.transform, new Vector3(7000, 0, 0), 13));
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO.transform, new Vector3(6951, -193, 29), 10));

		AO.PlayAudioClip("Sounds/BriberioJumpSound");
		// Covers about 28,600 units in 2 seconds, so the UFO leaves the view almost at once. The
		// 2-second wait lets the move finish before the fade starts.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO.transform, new Vector3(2180, -28830, 29), 2));
		yield return new WaitForSeconds(2);
		AO.Instance.FadeOut(3);
		AO.Instance.FadeOutBackgroundMusic(6);
		yield return new WaitForSeconds(8);
		
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()   
    {
        // Loads the farm level with the "DefeatedUmarians" argument, unlike UFOComesToBaste, which
        // uses "BikPuzzleBegin".
        AO.LoadNewLevel("BasteFarm", "DefeatedUmarians");
    }
}
