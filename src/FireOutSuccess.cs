/*
 * Fades out both music tracks and the screen when the sequence ends, then holds eight seconds.
 */
using UnityEngine;
using System.Collections;

public class FireOutSuccess : DefaultEventSequence {

	IEnumerator finishup()
	{
		yield return null;
		// Sets four objects to state 1, one frame after this coroutine starts.
		AO.SetObjectState("Tatenen",1);
		AO.SetObjectState("MainEngines",1);
		AO.SetObjectState("EngineHatch",1);
		AO.SetObjectState("BreadSliceTatenenTable",1);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
		
		BackgroundMusic.Instance.FadeOutBackgroundMusic(3);
		BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(3);
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(8);
	}

	public override void AfterExit ()
	{
	}
}
