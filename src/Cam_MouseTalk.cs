/*
 * Once the sequence exits, branches on the Dog object's x position: above 524 reopens the active
 * object's "start" overlay, otherwise a follow-up sequence starts.
 */
using UnityEngine;
using System.Collections;

public class Cam_MouseTalk : DefaultEventSequence {


	private IEnumerator TalkToCam()
	{
		yield return null;
	}



	public override void AfterExit ()
	{
		if(GameObject.Find("Dog").transform.position.x > 524)
		{
			AO.dialoguebox.startoverlay(InteractionDialogue.activeObject.name, "start");
		}
		else
		{
			SequenceController.Instance.StartSequence("TalkCamAfterHexLeaves");
		}
	}

}
