/*
 * Stops Cam's idle loop and plays CamEatMallow. AfterExit restarts the loop, so the idle animation
 * stays stopped until the sequence exits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetFireWorks : DefaultEventSequence 
{
	IEnumerator cameatmallow()
	{
        GameObject cam = GameObject.Find("Cam");
        cam.GetComponent<SpriteAnimationIdleLooping>().StopLoop();
        cam.GetComponent<SpriteAnimationTranslator>().PlayAnim("CamEatMallow");
		
		yield return null;
	}
	#region Sequence End
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}//sequence end
	#endregion

	#region After Exit
	public override void AfterExit()
	{
		GameObject cam = GameObject.Find("Cam");
		cam.GetComponent<SpriteAnimationIdleLooping>().StartLoop();
	}//after exit
	#endregion

	
}
