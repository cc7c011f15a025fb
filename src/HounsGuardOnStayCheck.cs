/*
 * A trigger zone that rechecks Houn3's facing on every stay callback while Bik is inside. Facing
 * Bottom or Right starts the caught routine once, which hides the hint text, stops the running
 * sequence and starts "GuardSeesBik". The static success flag is exposed inverted as failed for
 * other code to read.
 */
using UnityEngine;
using System.Collections;

public class HounsGuardOnStayCheck : MonoBehaviour {

	/// <summary>
	/// Static, so all instances share one result. Each instance's Start resets it to false.
	/// </summary>
	static bool success = false;

	/// <summary>
	/// Stops caught from being started again by later OnTriggerStay calls before it has disabled
	/// the collider.
	/// </summary>
	bool caughtStarted = false;

	public static bool failed
	{
		get { if (success) { return false; } else {return true;} }
	}

	void Start () {
		success = false;
	}

	void CheckIfLooking () 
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
				success = true;
				break;
			case AO.FacingDir.Right:
				success = false;
				break;
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.name == "Bik")
		{
			GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
		}
	}
	
	void OnTriggerStay (Collider col)
	{
		if (col.name == "Bik")
		{
			CheckIfLooking();
			if (!success && !caughtStarted)
			{
				caughtStarted = true;
				StartCoroutine(caught());
			}
		}
	}
	
	IEnumerator caught ()
	{
		AO.MouseWaitIcon(true);
		GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
		SequenceController.Instance.StopSequence();
		yield return null;
		// Disabling the trigger ends OnTriggerStay.
		collider.enabled = false;
		// Cleared after the collider is off, so the check can fire again if the trigger is
		// re-enabled.
		caughtStarted = false;
		AO.MouseWaitIcon(true);
		SequenceController.Instance.StartSequence("GuardSeesBik");
	}
	
}
