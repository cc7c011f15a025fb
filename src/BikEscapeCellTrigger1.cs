/*
 * Plays a scripted escape scene as one coroutine that holds the wait cursor throughout. Characters
 * face each other, walks are started and awaited on Bik, the camera pans 110 units along x and
 * back, three dialogue events play, and the help overlay opens.
 */
using UnityEngine;
using System.Collections;

public class BikEscapeCellTrigger1 : MonoBehaviour {

	void OnTriggerEnter(Collider obj){
		
	}
	
	public IEnumerator BikEscapeSequence1(){
		// Disabling this collider first keeps the trigger from firing again once the scene has
		// started.
		collider.enabled=false;
		InteractionDialogue.activeFnName="BikEscapeSequence1";
		AO.MouseWaitIcon(true);
		AO.Instance.Face("Tatenen","Bik");
		AO.Instance.AIWalkToPointNoYield(new Vector3(2769.281f,2,1110.937f));
		yield return AO.Instance.WaitForCharacterToMove("Bik");
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(Camera.main.transform.position.x+110,Camera.main.transform.position.z),1));
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Tatenen","1"));
		AO.Instance.Face("Bik","Tatenen");
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1));
		AO.Instance.AIWalkToPointNoYield(new Vector3(2856.9f,2,1106.6f));
		yield return AO.Instance.WaitForCharacterToMove("Bik");
		yield return new WaitForSeconds(1);
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Bik","3"));
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Tatenen","2"));
		AO.MouseWaitIcon(false);
		AO.dialoguebox.startoverlay("Tatenen","helpOutOfHoldingCell");
	}
}
