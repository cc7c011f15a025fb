using UnityEngine;
using System.Collections;

public class GiveGemAlien : DefaultEventSequence
{
	public GiveGemAlien()
	{
	}
	
	IEnumerator switchtoammut()
	{
		SceneStatesController.Instance.SetState("AmmutInBasement");
		
		yield return null;
		
		AO.Instance.FadeIn(2f);
		
		// The 2-second wait lets the fade-in finish before the coroutine ends.
		yield return new WaitForSeconds(2f);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}

	public override void AfterExit ()
	{
		SequenceController.Instance.StartSequence("FirstConvoWithBikBasement");
	}	
}
