/*
 * Holds the steps of the mercenary-meeting intro. These grow the merc ship sprite from zero, play
 * a docking shake and sound, change the music, move the camera to the merc ship under Ammut's
 * control and start Houn3's patrol. AfterExit then hands control back to Bik, restores camera
 * following, fades in and starts HijackingBikIntro.
 */
using UnityEngine;
using System.Collections;

public class MeetMercsIntro: DefaultEventSequence {
	
	IEnumerator zoomonship()
	{
		//set the ship's sprite to default
		SpriteTranslator ship = GameObject.Find("HounsShipExterior").GetComponent<SpriteTranslator>();
		// Starting at zero scale, the ship grows to full size through ChangeSpriteScaleLerp.
		ship.scale = Vector2.zero;
		yield return null;
		StartCoroutine(ship.ChangeSpriteScaleLerp(Vector2.one,10));
	}
	
	IEnumerator DockingSuccess()
	{

		//shake the screen and play an effect
		StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(1.0f));
		yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/Briberio/DockingSuccess",0.4f));
		yield return new WaitForSeconds(1.0f);
	}
	
	IEnumerator ChangeMusic()
	{
		AO.Instance.ChangeBackgroundMusic("Music/BikSpookySearching");	
		AO.Instance.FadeInBackgroundMusic(4);
		yield return null;
		
	}
	
	

	
	IEnumerator CameraMoveToMercShip()
	{
		//because of moving the camera with the keys, the camera starts following, so restart the follow sequence
		AO.Instance.SwitchPlayerControl("Ammut");
		yield return null;
		AO.Instance.DisableCameraFollow();
		// Keeps the camera's current y and moves x and z to -3391 and -168, with 0 passed as the
		// duration.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-3391,
			Camera.main.transform.position.y,-168), 
			Camera.main.gameObject, 0));
		
	}
	
	IEnumerator switchPlayerBackToBik()
	{

		yield return null;
		
	}
	
	IEnumerator StartHoun3Patrol()
	{
		GameObject.Find("Houn3Target").GetComponent<AdventureAIPatrol>().StartPatrolling();
		yield return null;	
	}
	
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit ()
	{
		AO.MouseWaitIcon(true);
		StartCoroutine(end());
		
	}

	IEnumerator end(){
		AO.Instance.SwitchPlayerControl("Bik"); 
		yield return null;
		AO.Instance.EnableCameraFollow();
		// The frame yields separate the control switch, the follow enable and the camera return.
		yield return null;
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(0.0f));
		
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(1f);
		SequenceController.Instance.StartSequence("HijackingBikIntro");
	}
}
