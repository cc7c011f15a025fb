/*
 * Event sequence that stages the first talk: it applies the "RaylanArea" camera limits and ends
 * Bik's and Talandra's follow mode. It then warps all three characters into place and, one frame
 * later, sets their facing. A separate coroutine waits a frame and sets the area state to
 * AmmutSearching.
 */
using UnityEngine;
using System.Collections;

public class TalkToRaylanFirstTime : DefaultEventSequence {

	IEnumerator stopfollowsmoveintopos()
	{
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("RaylanArea", true);
		
		AO.Instance.FollowModeOff("Bik"); 
		AO.Instance.FollowModeOff("Talandra"); 
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(958f,486f)); 
		AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(886f,472f)); 
		AO.WarpMoveGlobalAICharacter("Bik", new Vector2(844f,489f)); 
		yield return null; 
		AO.Instance.Face("Ammut", AO.FacingDir.Left); 
		AO.Instance.Face("Talandra", AO.FacingDir.Top); 
		AO.Instance.Face("Bik", AO.FacingDir.Right); 
	}

	IEnumerator setnewstate()
	{
		yield return null; 
		GlobalVariablesHolder.Instance.SetSETRuralState(GlobalVariablesHolder.SETRuralState.AmmutSearching); 
	}


	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
