/*
 * Event sequence that moves the "carwithpeops" object and then changes level. disablecamlimit
 * turns camera follow and limits back on under "RaylanArea". moving instead puts the camera on the
 * car, fades the screen and both music tracks, and drives the car off. On exit, Ammut loses
 * certain items and "SETCityOne" loads.
 */
using UnityEngine;
using System.Collections;

public class GetPartFromJunkYard : DefaultEventSequence {


	IEnumerator disablecamlimit () 
	{
		yield return null; 
		AO.Instance.EnableCameraFollow(); 
		AO.Instance.EnableCameraLimit();
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("RaylanArea", true);
	}

	IEnumerator moving()
	{
		GameObject peopscar = GameObject.Find("carwithpeops"); 
		// The follow target switches over zero seconds, and this is awaited before the new follow
		// bounds are set.
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(peopscar.transform, 0f));
		AO.Instance.SetNewCameraFollowConstraints(-2098f, -6683f, -7356f, -8700f, true);
		GameObject.Find("OnWayToCity/MovingBak1").GetComponent<ScrollRepeatingObject>().MoveTo(); 
		yield return null; 
		// One frame after the background starts moving, the clipping planes are matched to the new
		// follow limits, and only then is follow switched off.
		ClippingPlanesController.Instance.MatchCamFollowLimits(); 
		AO.Instance.DisableCameraFollow();
		
		AO.Instance.FadeIn(3f);
		// The 6-second wait is twice the 3-second fade-in, and the 2-second car move starts
		// without being awaited.
		yield return new WaitForSeconds(6f); 
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-3700f, -8476f), peopscar, 2f));
		
		AO.Instance.FadeOut(2f);
		BackgroundMusic.Instance.FadeOutBackgroundMusic(4f);
		BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(4f);
		// The 5-second wait outlasts the 2-second screen fade and both 4-second music fades, so
		// all of them finish before this coroutine ends.
		yield return new WaitForSeconds(5f); 
	}

	public override IEnumerator SequenceEnd() 
	{ 
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		// Each item is removed only if Ammut holds it, and only one copy.
		if(Inventory.GetInventory("Ammut").Contains("Motivator"))
		{
			Inventory.RemoveSingleItem("Ammut", "Motivator");
		}
		if(Inventory.GetInventory("Ammut").Contains("SteeringWheel"))
		{
			Inventory.RemoveSingleItem("Ammut", "SteeringWheel");
		}
		// Several item names go in as one comma-separated string.
		Inventory.Instance.loseinv("SETMeatPile, brokenGame, gragant", false); 
		
		AO.LoadNewLevel("SETCityOne");
	}
}
