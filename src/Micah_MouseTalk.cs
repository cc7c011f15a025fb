/*
 * Once the sequence exits, a Dog x above 524 reopens the active object's "start" overlay, passing
 * false as a third argument; otherwise a follow-up sequence starts.
 */
using UnityEngine;
using System.Collections;

public class Micah_MouseTalk : DefaultEventSequence {


	private IEnumerator TalkToMicah()
	{
		yield return null;
	}



	public override void AfterExit ()
	{
		if(GameObject.Find("Dog").transform.position.x > 524)
		{
			AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "start", false);	
		}
		else
		{
			SequenceController.Instance.StartSequence("TalkMicahAfterHexLeaves");
		}
	}

}
