/*
 * A trigger zone that checks which way the guard Houn3 faces when Bik enters. If the guard faces
 * Bottom or Left, the player is walked to a fixed point and the failure sequence starts.
 */
using UnityEngine;
using System.Collections;

public class HounsGuardCheck : MonoBehaviour {
	
	bool success;

	IEnumerator CheckIfLooking () 
	{
		switch (AO.Instance.GetCharacterFacingDir("Houn3")) 
		{
			case AO.FacingDir.Top:
				success = true;
				break;
			case AO.FacingDir.Bottom:
				success = false;
				break;
			case AO.FacingDir.Left:
				success = false;
				break;
			case AO.FacingDir.Right:
				success = true;
				break;
		}
		yield return null;
	}
	
	IEnumerator OnTriggerEnter (Collider col)
	{
		if (col.name == "Bik")
		{	
			StartCoroutine(CheckIfLooking());
			// CheckIfLooking sets success before its first yield, so the result is ready here even
			// though that coroutine is not awaited.
			if (!success)
			{
				yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-3546, 43)));
				SequenceController.Instance.StartSequence("FailureGuardLooking");
			}
		}
		yield return null;
	}
}
