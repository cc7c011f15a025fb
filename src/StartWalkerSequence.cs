/*
 * Plays the walker's attack and its aftermath. WalkerAttacks blocks saving, enables the walker's
 * colliders, changes the music and pans the camera, then brings the walker in and runs the
 * FullAttackProbe inner sequence. PartTwo turns the walker's laser on GrumpyRobot. AfterExit
 * starts After, in which the walker patrols two points and then shoots Ammut if it still exists.
 * StopWalker cancels After.
 */
using UnityEngine;
using System.Collections;

public class StartWalkerSequence : DefaultEventSequence {
	
	IEnumerator WalkerAttacks()
	{		
		GameObject walker = GameObject.Find("AlienWalker");
		SaveSystemV1.Instance.allowSaving = false;
		ObjectstatesUFOInternal.Instance.allowLeavingWalkerSequence = 2;
		walker.collider.enabled = true;		
		walker.transform.Find("activeOvoidanceObject").collider.enabled = true;

		AO.MouseWaitIcon(true);		
		AO.Instance.Face("Ammut", AO.FacingDir.Bottom);		
		AO.Instance.FadeOutBackgroundMusic(2);
		
		yield return new WaitForSeconds(2.1f);
		AO.Instance.ChangeBackgroundMusic("Music/WalkerCrazyTheme");
		yield return StartCoroutine (AO.Instance.MoveMainCameraToPosOverTime (new Vector2 (2201, Camera.main.transform.position.z), 2.0f));				
		AO.EnableCharacter("AlienWalker");
		AO.Instance.NPCWalkToPointNoYield(new Vector3 (2315f, 2f, 1163f), "AlienWalker");
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("AlienWalker"));
		yield return null;
		AO.Instance.Face("AlienWalker", AO.FacingDir.Left);
		InteractionDialogue.SetActiveObject(walker);
		
		// FullAttackProbe runs to completion before Ammut steps 70 units back in z.
		yield return StartCoroutine (SequenceController.Instance.StartInnerSequence ("FullAttackProbe"));
		
		AO.Instance.AIWalkToPointNoYield(AO.player.transform.position - new Vector3(0, 0, 70));
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Ammut"));
	}
	
	IEnumerator PartTwo ()
	{
		yield return null;
		GameObject walker = GameObject.Find("AlienWalker");
		AO.TurnOffSprite("GRLaser");
		walker.GetComponent<WalkerAI>().SetTarget(GameObject.Find("GrumpyRobot"));
		StartCoroutine(walker.GetComponent<WalkerAI>().FireLaser());
	}
	
	public override void AfterExit ()
	{
		// After is started by name so that StopWalker can cancel it; StopCoroutine with a string
		// only stops coroutines started this way.
		StartCoroutine("After");
	}
	
	public IEnumerator StopWalker(){
		StopCoroutine ("After");
		yield return null;
		AO.Instance.Face ("AlienWalker", AO.FacingDir.Left);
	}
	
	IEnumerator After ()
	{
			GameObject walker = GameObject.Find ("AlienWalker");
			Transform walkerTarg = GameObject.Find ("AlienWalkerTarget").transform;
		
			AO.MouseWaitIcon (false);
		
			yield return new WaitForSeconds(2);
			AO.Instance.NPCWalkToPointNoYield (walkerTarg.position + new Vector3 (0, 0, 50), "AlienWalker");
			yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("AlienWalker"));
			AO.Instance.Face ("AlienWalker", AO.FacingDir.Bottom);
			yield return new WaitForSeconds(2);
			AO.Instance.NPCWalkToPointNoYield (walkerTarg.position + new Vector3 (10, 0, -20), "AlienWalker");
			yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("AlienWalker"));
			AO.Instance.Face ("AlienWalker", AO.FacingDir.Left);
			yield return new WaitForSeconds (2);
			
			// Unity's object truth test is false for a destroyed walker, so the attack is skipped
			// then, and also when WalkerAI.destroyed is set.
			if (walker && !walker.GetComponent<WalkerAI> ().destroyed) {
				CancelInteraction.ForceOff ();
				AO.MouseWaitIcon (true);
				ObjectstatesUFOInternal.Instance.firedAtAmmut = true;
				walker.GetComponent<WalkerAI> ().SetTarget(GameObject.Find("Ammut"));
				AO.Instance.Face ("AlienWalker", "Ammut");
				StartCoroutine (walker.GetComponent<WalkerAI> ().FireLaser ());
				yield return new WaitForSeconds(.4F);
				HidingControl con = AO.player.GetComponent<HidingControl>();
				// Death is forced only if the player is not already dead, and the spawned
				// ProbeFire(Clone) object is removed along with it.
				if (!con.playerDead){
				con.ForceStartDeath();
				Destroy(GameObject.Find("ProbeFire(Clone)"));
				} 
			}
	}
}
