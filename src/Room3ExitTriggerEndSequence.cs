/*
 * When the player enters the Room 3 exit trigger, the response depends on
 * allowLeavingWalkerSequence. A value of 1 walks Ammut back to Room 3 and plays a line. A value of
 * 2 turns the alien walker on Ammut and fires its laser. A value of 3 plays the ending and loads
 * Briberio. Any other value does nothing. OnTriggerEnter is written as a coroutine, which Unity
 * runs as one, so each case can wait.
 */
using UnityEngine;
using System.Collections;

public class Room3ExitTriggerEndSequence : MonoBehaviour {
	
	IEnumerator OnTriggerEnter(Collider obj){
		if(obj.gameObject == AO.player){
			InteractionDialogue.activeFnName = "Room3ExitTriggerEndSeq";
			switch(ObjectstatesUFOInternal.Instance.allowLeavingWalkerSequence){
			case 1:
				AO.Instance.AIWalkToPointNoYield(GameObject.Find("Room3").transform.position);
				yield return AO.Instance.WaitForCharacterToMove("Ammut");
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "1"));
				// The wait icon is cleared only after the spoken line finishes.
				AO.MouseWaitIcon(false);
				break;
			case 2:
				//walker mad they let us go 'You Fools!!' etc
				GameObject walker = GameObject.Find ("AlienWalker");
				walker.GetComponent<WalkerAI>().SetTarget(GameObject.Find ("Ammut"));
				// The laser coroutine is started without waiting, so this trigger's coroutine ends
				// at once.
				StartCoroutine(walker.GetComponent<WalkerAI>().FireLaser());
				break;
			case 3:
				//end game - walk to ending
				AO.Instance.FadeOut(2.0f);
				// The extra 0.1 seconds lets the 2 second fade-out finish before the characters
				// are warped.
				yield return new WaitForSeconds(2.1f);
				// Clipping planes are matched only after the new follow limits are set, since
				// MatchCamFollowLimits follows those limits.
				AO.Instance.SetNewCameraFollowConstraints(271f, -402f, 425f, -106f, true);
				ClippingPlanesController.Instance.MatchCamFollowLimits();
				
				yield return null;
				AO.WarpMoveGlobalPlayerCharacter(GameObject.Find ("AmmutEnd").transform.position);
				AO.WarpMoveGlobalAICharacter("Bik", GameObject.Find ("BikEnd").transform.position);
				// Bik gets both a follow target and an angle target, while Tatenen gets only an
				// angle target.
				GameObject.Find ("Bik").GetComponent<AIFollowNew>().target = GameObject.Find ("BikTarget").transform;
				GameObject.Find ("Bik").GetComponent<AngleToTarget>().target = GameObject.Find ("BikTarget").transform;
				AO.WarpMoveGlobalAICharacter("Tatenen", GameObject.Find ("TatenenEnd").transform.position);
				GameObject.Find ("Tatenen").GetComponent<AngleToTarget>().target = GameObject.Find ("TatenenTarget").transform;
				AO.Instance.Face("Ammut", AO.FacingDir.Right);
				AO.Instance.Face("Tatenen", AO.FacingDir.Left);
				AO.Instance.Face("Bik", AO.FacingDir.Left);
				
				
				AO.Instance.FadeIn(2.0f);
				yield return new WaitForSeconds(2.0f);
				AO.MouseWaitIcon(true);
				
				// The five lines play in order, and each one is awaited before the next starts.
				yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Tatenen", "2"));
				yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Ammut", "3"));
				yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Ammut", "4"));
				yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Tatenen", "5"));
				yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Ammut", "6"));
				
				AO.MouseWaitIcon(true);
				Transform endTrans = GameObject.Find("EveryoneEnd").transform;
				AO.Instance.AIWalkToPointNoYield(endTrans.position);
				AO.Instance.NPCWalkToPointNoYield(endTrans.position, "Tatenen");
				yield return new WaitForSeconds(0.5f);
				// Bik sets off half a second after Ammut and Tatenen.
				AO.Instance.NPCWalkToPointNoYield(endTrans.position, "Bik");
				
				AO.Instance.FadeOut(2.0f);
				// Four seconds covers the 2 second fade, and inventory and state are changed
				// before the level loads so Briberio starts in the after-escape state.
				yield return new WaitForSeconds(4.0f);
				Inventory.Instance.loseinv("infusers,fuelcontainerFull,PlasmaCoupling",false);
				GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.AfterEscape);
				AO.LoadNewLevel("Briberio");
				break;
			default:
				// Any other state value ends the coroutine with no action.
				yield break;
			}
		}
	}
}
