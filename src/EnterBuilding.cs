using UnityEngine;
using System.Collections;

public class EnterBuilding : DefaultEventSequence
{
	IEnumerator setnewpos()
	{
		// Rain must stop before the camera limits switch to the interior area.
		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("StopRain"));
		
		GameObject.Find("MoveToTriggers").
			GetComponent<CamFollowLimits>().
				DirectlySetNewCameraContraints("Note5Interior", true);
		
		// One frame passes so the new camera constraints apply before the cab is warped.
		yield return null;
		
		AO.WarpMoveGlobal("CabOnStreetNote5Area", new Vector3( -5638, 11.2f, -137f ) );
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
