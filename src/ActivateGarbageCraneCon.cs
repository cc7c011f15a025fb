/*
 * Hands the lift controls over to the magnetic dozer and pans the camera onto it before the zoomed
 * control panel opens. SequenceEnd only yields one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActivateGarbageCraneCon: DefaultEventSequence 
{
	IEnumerator activate()
	{
		GameObject magDozer = GameObject.Find("MagneticDozer");
		directionalMasterControl con = GameObject.Find("LiftControls/Buttons").GetComponent<directionalMasterControl>();
		con.ChangeControlTarg(magDozer, 75, 2406, 2172, -640, -756, .15f, "returnGarbageLifter", "GameTronMagWorking");
		AO.Instance.DisablePlayerCharacterWalking();
		// Walking is disabled first and the two-second camera pan is awaited, so the dozer's
		// height change and the panel opening come only after the pan ends.
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(magDozer.transform, 2f));
        magDozer.GetComponent<Baseline>().enabled = false;
		magDozer.transform.position = new Vector3(magDozer.transform.position.x, 15f, magDozer.transform.position.z);
		AO.StartZoomedObject("LiftControls", true);
	}
	
	public override IEnumerator SequenceEnd()
	{	
		yield return null;
	}
}
