/*
 * Plays Bik's try at catching the Scrate as one chain of awaited steps: walk to a fixed point,
 * face up, wait a frame, play the interaction animation, play the sound, then move the Scrate over
 * two seconds.
 */
using UnityEngine;
using System.Collections;

public class TryCatchScrate : DefaultEventSequence
{
	IEnumerator trycatch(){
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(14300,-49))); //Bik walking
		AO.Instance.Face("Bik",AO.FacingDir.Top);
		yield return null;
		yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Bik"));
		AO.PlayAudioClip("Sounds/SETCityTwo/Scrate");
		// Awaited, so trycatch ends only once the Scrate arrives.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(14285,11),GameObject.Find("Scrate"),2));
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}

}
