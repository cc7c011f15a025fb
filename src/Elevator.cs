/*
 * Carries a character between an upper and a lower lift position when the player enters its
 * trigger. The character is walked onto the platform through AO, turned to face the bottom, and
 * its follow and walking components are disabled. It is then parented to the platform and moved
 * with iTween, and afterwards released, the player to the scene root and others under "NPC". The
 * triggered flag records that the platform is at the bottom, and inuse blocks overlapping trips.
 * From the bottom, the "Exit Ship" lift button turns the trip into a fade-out and level load. Save
 * and restore store both flags and snap the platform into place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Elevator : MonoBehaviour 
{
	/// <summary>
	/// True while the platform is at the bottom; GoDown sets it and GoUp clears it.
	/// </summary>
	public bool triggered;            // Has the platform been triggered?
	public bool inElevator;
	public Collider colliderObj;		// collided object to move
	public GameObject characterInElevator;
	
	/// <summary>
	/// Static, so it is shared by every instance; Exit loads this level.
	/// </summary>
	public static string loadLevelName;
	
	void OnEnable()
	{
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
	}
	
	void OnDisable()
	{
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
	}
	
	private bool inuse = false;
	
	/// <summary>
	/// Needs colliderObj to be set; the player is unparented to the scene root, and other
	/// characters go under the "NPC" object.
	/// </summary>
	private void EnableFollow()
	{
		if(colliderObj.gameObject.tag == "Player") {
			colliderObj.gameObject.transform.parent = null;			
		} else {
			colliderObj.gameObject.transform.parent = GameObject.Find("NPC").transform;			
		}
		colliderObj.gameObject.GetComponent<AIFollowNew>().enabled = true;
		colliderObj.gameObject.GetComponent<Baseline>().enabled = true;
		colliderObj.gameObject.GetComponent<CharacterWalkingAnimation>().enabled = true;
		
	}
	
	private void DisableFollow()
	{
		colliderObj.gameObject.GetComponent<CharacterWalkingAnimation>().enabled = false;
		colliderObj.gameObject.GetComponent<AIFollowNew>().enabled = false;
		colliderObj.gameObject.GetComponent<Baseline>().enabled = false;
		// Parenting to the platform makes the character ride along with the iTween move.
		colliderObj.gameObject.transform.parent = gameObject.transform;
	}
	
	/// <summary>
	/// The three sprites are shown while the platform is at the bottom and hidden at the top.
	/// </summary>
	private void EnableHiders(bool yes)
	{
		if(yes) {
			GameObject.Find("ElevatorBelowTop1").GetComponent<SpriteTranslator>().enabled = true;
			GameObject.Find("ElevatorTopHide").GetComponent<SpriteTranslator>().enabled = true;
			GameObject.Find("ElevatorTopTrans").GetComponent<SpriteTranslator>().enabled = true;
		} else {
			GameObject.Find("ElevatorBelowTop1").GetComponent<SpriteTranslator>().enabled = false;
			GameObject.Find("ElevatorTopHide").GetComponent<SpriteTranslator>().enabled = false;
			GameObject.Find("ElevatorTopTrans").GetComponent<SpriteTranslator>().enabled = false;
		}
	}
	
	
	private void PlaySound()
	{
		AudioClip tempclip = Resources.Load("Briberio/audio/elevatorHiss1") as AudioClip;
		AudioSource.PlayClipAtPoint(tempclip,transform.position,0.2f);
	}
	
    /// <summary>
    /// Returning IEnumerator makes Unity run this trigger handler as a coroutine.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider obj)
    {
		// Make sure player is the one triggering
		
		if(obj.tag != "Player") {
			yield break;
		}
		
		// Blocks new trips until OnTriggerExit clears inElevator.
		if (!inElevator)
		{
			inElevator = true;
			colliderObj = obj;
			// Below z -345, with no sequence running, the oxygen mask on and Ammut as player, the
			// oxymaskNeg sequence plays and the mask is removed before the ride.
			if(transform.position.z < -345 && !SequenceController.Instance.sequenceRunning && ObjectstatesBriberio.Instance.hasOxyGenMaskOn && AO.player.name == "Ammut") {
				SequenceController.Instance.StartSequence("oxymaskNeg");
				while(SequenceController.Instance.sequenceRunning) yield return null;
				
				PutOnOxyMask.TakeOffMask();
				yield return null;	
				
				// Need to have him re-appear facing away from the camera instead of blank
				AO.Instance.Face("Ammut", AO.player.GetComponent<CharacterWalkingAnimation>().currentFacing); 
				yield return null;
				
				
			}
			
			yield return StartCoroutine(MoveElevator(obj));
			
		}
    }
	
	public IEnumerator MoveElevator(Collider obj)
	{
		if(inuse == true) yield break;
		inuse = true;
		
		colliderObj = obj;
		AO.MouseWaitIcon(true);
		characterInElevator = obj.gameObject;
		
		// The Exit branch is taken only from the bottom and only when that lift button is active.
		if(!triggered) {
			// We're at the top; Go DOWN
			yield return StartCoroutine(GoDown());
		} else if(BriberioLiftControls.activeLiftButton == "Exit Ship") {
			// Closing on exit func
			StartCoroutine(Exit());
		} else {
			// We're at the bottom; Go UP
			yield return StartCoroutine(GoUp());
		}
		
		// Exit is not awaited, so inuse and the wait icon are cleared while the fade runs.
		inuse = false;
		AO.MouseWaitIcon(false);
	}
	
	// Player leaves, mark as not in elevator
	private void OnTriggerExit(Collider col)
	{
		// Exits during a trip are ignored, so inElevator stays true until the character leaves
		// after the ride.
		if(inElevator && !inuse) {
			if(col.tag == "Player") {
				inElevator = false;
				return;
			}
		}
	}
	
	
    IEnumerator GoUp()
    {
		triggered = false;
		
		// Activate Follow
		EnableFollow();
		
		if(characterInElevator.tag != "Player") {
			// Non-player characters walk by name and the player walks through AIWalkToPoint; both
			// finish before the 1.5 s pause.
			yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(157.4601f,2f,-600.4235f),characterInElevator.name));
		} else {
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(157.4601f,2f,-600.4235f)));
		}
		
		AO.Instance.Face(characterInElevator.name, AO.FacingDir.Bottom);
		
		yield return new WaitForSeconds(1.5f);
			
		DisableFollow();	// Lose the guy immediately
			
		PlaySound();
        iTween.MoveTo(gameObject, new Vector3(157.4601f,0.7f,-139.0738f), 4.0f);
		// The 4.5 s wait leaves 0.5 s after the 4 s move before the character is released.
		yield return new WaitForSeconds(4.5f);
		
		// Activate Follow
		EnableFollow();
		EnableHiders(false);
    }
	
	IEnumerator GoDown()
	{
		triggered = true;
		
		// Activate Follow
		EnableFollow();

		if(characterInElevator.tag != "Player") {
			yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(158.2261f,0.7f,-139.2849f),characterInElevator.name));
		} else {
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(158.2261f,0.7f,-139.2849f)));
		}
		
		AO.Instance.Face(characterInElevator.name, AO.FacingDir.Bottom);

		yield return new WaitForSeconds(1.5f);
		
		DisableFollow();	// Lose the guy immediately

		EnableHiders(true);
		
		// Animate down
		PlaySound();
        iTween.MoveTo(gameObject, new Vector3(157.4601f,0.7f,-600.4235f), 3.0f);
		// The wait is again 0.5 s longer than the 3 s move.
		yield return new WaitForSeconds(3.5f);
		
		// Activate Follow
		EnableFollow();
	}
	
	/// <summary>
	/// Snaps to the top with no animation or sound, for restore.
	/// </summary>
	public void ForceUp()
	{
		transform.position = new Vector3(157.4601f,0.7f,-139.0738f);
		EnableHiders(false);
		triggered = false;
	}
	
	public void ForceDown()
	{
		transform.position = new Vector3(157.4601f,0.7f,-600.4235f);
		EnableHiders(true);
		triggered = true;
	}
	
	public IEnumerator Exit()
	{
		AO.Instance.FadeOut(4.5f);
		yield return new WaitForSeconds(5.0f);
		AO.LoadNewLevel(loadLevelName);
	}
	
	#region Save & Restore
	void Save()
	{
		#region EasySave v2.0
		ES2.Save<bool>(triggered, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggered");
		ES2.Save<bool>(inElevator, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "inElevator");
		#endregion
	}
	
	void Restore()
	{
		#region EasySave v2.0
		// triggered is always loaded, while inElevator is read only if its key exists.
		triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggered");
		if(triggered) ForceDown();
		else ForceUp();
		
		if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "inElevator"))
			inElevator = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "inElevator");
		#endregion
	}
	#endregion
	
}
