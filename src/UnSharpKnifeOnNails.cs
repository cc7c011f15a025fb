/*
 * decide runs alreadyhavenails if havenails is set. Otherwise it walks to the active object's
 * moveToPoint, faces that object, plays the interaction animation, and runs
 * donthavenailsUnsharpKnife.
 */
using UnityEngine;
using System.Collections;

public class UnSharpKnifeOnNails : DefaultEventSequence {

	IEnumerator decide () {
		if (ObjectstatesBasteFarm.Instance.havenails) {
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("alreadyhavenails"));
		} else {
			// InteractionDialogue.activeObject must carry an Interactor component here, or this
			// lookup fails.
			var actmoveToPoint = InteractionDialogue.activeObject.GetComponent<Interactor>().moveToPoint;
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(actmoveToPoint));
			AO.Instance.Face("Bik", InteractionDialogue.activeObject.name);
			yield return null;
			yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Bik"));
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("donthavenailsUnsharpKnife"));
		}
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}

}
