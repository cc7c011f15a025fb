/*
 * Scene helpers for the ship. Start caches the nav console object, its ComputerSystem and the
 * music object; the dialogue coroutines rely on all three. The file also runs a random
 * camera-shake loop controlled by the shaking flag, and a 120-second cooking timer that unlocks a
 * dialogue question. Static methods switch between the exterior ship camera and the main 2D
 * camera. Two more methods switch the engine-room fire between red and blue particles, recording
 * the choice as object state 1 or 2.
 */
using UnityEngine;
using System.Collections;

public class BriberioFunctions : MonoBehaviour {

	GameObject nav;
	GameObject backgroundmusic;
	
	ComputerSystem comp;
	
	public bool shaking = false;
	
	void Start()
	{
		nav = GameObject.Find("NavBak");		
		comp = GameObject.Find("NavBak").GetComponent<ComputerSystem>();		
		backgroundmusic = GameObject.Find("Background Music");		
	}

	IEnumerator navoff()
	{
		nav.SendMessage("Powerofffunc",true);
		yield return new WaitForSeconds(2f);
	}

	IEnumerator avfunc(){	
		// Stores this function's name in InteractionDialogue's static field before any lines are
		// spoken. Each Speak is yielded, so the four lines play strictly in order.
		InteractionDialogue.activeFnName = "avfunc";
		AO.MouseWaitIcon(true);
		comp.Powerofffunc();
		yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Ammut", "1"));
		yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Tatenen", "2"));
		yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Tatenen", "3"));
		yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Tatenen", "4"));		
	}
	
	IEnumerator affunc(){		
		InteractionDialogue.activeFnName = "affunc";
		// Only a redalert value of exactly 4 leads through the full conversation to the asteroids
		// level. Any other value powers the console off and shows the Tatenen overlay line
		// instead.
		if (ObjectstatesBriberio.Instance.redalert == 4)
		{			
			comp.Powerofffunc();			
			yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Ammut", "1"));
			yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Tatenen", "2"));				
			yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Tatenen", "3"));				
			yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Tatenen", "4"));		
			yield return StartCoroutine (InteractionDialogue.Instance.Speak ("Ammut", "5"));
			AO.MouseWaitIcon(true);
			// The music fades to zero over 15 seconds and the screen over 2. The level load is
			// requested after 3 seconds, well before the music fade would finish.
			iTween.AudioTo(backgroundmusic,iTween.Hash("volume",0,"time",15));
			AO.Instance.FadeOut(2f);
			yield return new WaitForSeconds(3f);
			AO.LoadNewLevel("asteroids");		
		} else { 
			AO.MouseWaitIcon(true);
			comp.Powerofffunc();											
			AO.dialoguebox.startoverlay ("Tatenen", "setcourseforasteroidbeforeabdscan");
		}			
	}
	
	void moveToElevator()
	{
		AO.Instance.AIWalkToPointNoYield(GameObject.Find("ElevatorTop").transform.position);
	}
	
	/// <summary>
	/// Loops while shaking is true, waiting a random number of seconds between low and high before
	/// each shake. For example, low 5 and high 10 waits between 5 and 10 seconds.
	/// </summary>
	public IEnumerator RandomShipShake(int low,int high)
	{
		shaking = true;
		ObjectstatesBriberio.Instance.shipshaking = true;
		while(shaking)
		{
			yield return new WaitForSeconds(Random.Range((float)low,(float)high));	
			// The flag is checked again after the wait, so calling StopShaking during a wait
			// prevents one more shake.
			if(shaking)
			{
				AO.PlayAudioClip("Sounds/ShipShakeBriberio", 0.2f);
				iTween.ShakePosition(AO.camera2d.gameObject,iTween.Hash("x",15,"z",15,"y",15,"time",1,"islocal",true));
				// Waits slightly longer than the 1-second shake, then snaps the camera's local
				// position back to zero so offsets left by the shake do not build up.
				yield return new WaitForSeconds(1.1f);
				AO.camera2d.transform.localPosition = Vector3.zero;
				
			}	
		}
	}

	public void StopShaking(){
		// Clearing the flag ends the loop at its next check. A wait already in progress still runs
		// out first.
		shaking = false;
		ObjectstatesBriberio.Instance.shipshaking = false;
	}

	public void StartBrownieTimer(){
		// Started by string name so that StopBrownieTimer can stop it with StopCoroutine(string),
		// which only stops coroutines started by name.
		StartCoroutine("brownieTimer");
	}

	public void StopBrownieTimer(){
		StopCoroutine("brownieTimer");
		// Resetting the shared timer makes a later start count the full 120 seconds again.
		ObjectstatesBriberio.Instance.timer = 0f;
	}

	IEnumerator brownieTimer(){	
		// Adds one per second to the shared timer, so a timer that already holds a value shortens
		// the wait. For example, starting from 100 takes 20 more seconds.
		while(ObjectstatesBriberio.Instance.timer < 120){			
			ObjectstatesBriberio.Instance.timer += 1;
			yield return new WaitForSeconds(1f);
		}		
		// Holds the result until no dialogue box is open, so the question swap never happens
		// mid-conversation.
		while(AO.dialoguebox.enabled)
			yield return null;		
		AO.dialoguebox.ActivateQuestion("readyyetpositive");
		AO.dialoguebox.DeactivateQuestion("readyyet");		
		AO.PlayAudioClip("Sounds/Ding2D");
		GameObject.Find("CookingParticlesStove").particleSystem.Play();	
		ObjectstatesBriberio.Instance.timer = 0;
	}
	
	/// <summary>
	/// Static, so it works only through scene lookups. It and DisableExteriorShipCam flip the same
	/// starfields, camera, particles and scan lines in opposite directions.
	/// </summary>
	public static void EnableExteriorShipCam()
	{
		ScanLines.Instance.StartScan();
		GameObject.Find("ExteriorShipCamStars").GetComponent<SGT_Starfield>().enabled = true;
		GameObject.Find("MainCamStars").GetComponent<SGT_Starfield>().enabled = false;
		GameObject.Find("ExteriorShipCamera").camera.enabled = true;
		ParticleSystem exteriorStars = GameObject.Find("BriberioExterior/BriberioCutScenes/MovingStars").particleSystem;
		exteriorStars.enableEmission = true;
		exteriorStars.Play();
		AO.camera2d.enabled = false;
		BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(2f);
	}

	public static void DisableExteriorShipCam()
	{
		ScanLines.Instance.StopScan();		
		GameObject.Find("ExteriorShipCamStars").GetComponent<SGT_Starfield>().enabled = false;
		GameObject.Find("MainCamStars").GetComponent<SGT_Starfield>().enabled = true;		
		GameObject.Find("ExteriorShipCamera").camera.enabled = false;
		ParticleSystem exteriorStars = GameObject.Find("BriberioExterior/BriberioCutScenes/MovingStars").particleSystem;
		exteriorStars.enableEmission = false;
		exteriorStars.Stop();
		AO.camera2d.enabled = true;
		// The engine hum is restarted and faded in only when no save was loaded.
		if (!SaveSystemV1.Instance.saveLoaded)
		{		
			BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/ExternalShipSounds/enginehum2", 0);
			BackgroundMusic.Instance.FadeInBackgroundMusicTwo(2.0f, 0.15f);
		}
	}
	
	public void TurnFireBlue()
	{
		GameObject.Find("Flames1").particleSystem.Stop();
		GameObject.Find("FlamesBlueParent").particleSystem.Play();
		AO.SetObjectState("FireInEngineRoom", 2);
	}
	
	public void TurnFireRed()
	{
		GameObject.Find("Flames1").particleSystem.Play();
		GameObject.Find("FlamesBlueParent").particleSystem.Stop();
		AO.SetObjectState("FireInEngineRoom", 1);
	}
}
