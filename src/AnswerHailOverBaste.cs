/*
 * After the hail sequence, closes the zoomed view, shows the wait cursor and waits for the
 * "AlmostThere" save to continue. It then stops the hail light blinking and its repeating chirp.
 */
using UnityEngine;
using System.Collections;

public class AnswerHailOverBaste : DefaultEventSequence {
		public override void SequencePreload ()
	{
		
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}

	IEnumerator endZoomed()
	{
		yield return StartCoroutine(GameObject.Find("IncomingHail").GetComponent<ZoomedInteractionToggle>().Off());
		AO.MouseWaitIcon(true);
		yield return null;
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(SaveSystemV1.Instance.continueSave("AlmostThere"));
		yield return null;
		GameObject.Find("HailBlink").GetComponent<SpriteTranslator>().StopBlinking();
		AO.StopRepeatingSound("HailChirp",0);
		yield return null;
	}
}
