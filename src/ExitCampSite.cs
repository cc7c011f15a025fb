using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExitCampSite : DefaultEventSequence 
{
	


    #region Sequence (Main Logic)
    private IEnumerator decide()
	{
		
		yield return null;
		// Toggles in or out of camp; incamp is flipped before walking when leaving, and only after
		// the camera arrives when returning.
		if (Objectstates.Instance.incamp == true)
		{
			Objectstates.Instance.incamp = false;
			AO.Instance.StopPlayerCharacterMoving();
			yield return null;
			AO.Instance.Face(AO.player.name, AO.FacingDir.Bottom);
			yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2f));
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(795f, -229f)));
			yield return null;
			AO.Instance.Face(AO.player.name, AO.FacingDir.Left);
			// Interactions in the camp area are blocked while the player is outside it.
			AO.TurnOnTriggerCollider("BlockCampAreaInteractions");
		}//if in camp to out
		else
		{	
			AO.Instance.StopPlayerCharacterMoving();
			yield return null;
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(800f, -130f)));
			
			float camBot = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 0f, AO.camera2d.nearClipPlane)).z;
			float camTop = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 1f, AO.camera2d.nearClipPlane)).z;
			
			//note -185f is the backstop for the camera in the camp.  its offsets based on the distance camera is from its backstop
			float camZposInCamp = -185f + ((camTop - camBot) / 2);
			
			yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(724f, camZposInCamp), 2f));
			Objectstates.Instance.incamp = true;
			AO.TurnOffTriggerCollider("BlockCampAreaInteractions");

		}//else camp to in

	}
	#endregion

    #region Sequence End
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    #endregion
}
