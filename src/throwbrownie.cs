/*
 * Throws the brownie from Ammut to the Chompers, and the ant lion shakes, animates and moves away.
 * SequencePreload stops the AmmutOverPitPartTwo and MopOnChompers timers first. After exit, a
 * 13-second timer starts TripAndEatenByChompers unless WalkTubeDoorAndOpen is running by then.
 */
using UnityEngine;
using System.Collections;

public class throwbrownie : DefaultEventSequence {
	public override void SequencePreload()
	{
		GameObject seq = GameObject.Find("Sequences");
		seq.GetComponent<AmmutOverPitPartTwo>().StopTimer();
		seq.GetComponent<MopOnChompers>().StopTimer();
	}
	
	IEnumerator lobbrownie()
	{
		AO.TurnOffTriggerCollider("TriggerDeathAntLion");
		GameObject brownie = GameObject.Find("BrownieOnAmmut");
		GameObject brownieInner = brownie.transform.Find("BrownieOnAmmutInner").gameObject;
		GameObject brownieInnerRot = brownieInner.transform.Find("BrownieOnAmmutInnerRotate").gameObject;
		Transform antLionTrans = GameObject.Find("AntLion").transform;
		// Camera follow is disabled before panning to the ant lion and is restored by
		// ReturnCameraToFollowTarget at the end.
		AO.Instance.DisableCameraFollow();
		yield return StartCoroutine(AO.Instance.MoveMainCameraToObj(antLionTrans, 100f));
		Vector3 chompMouth = GameObject.Find("Chompers").transform.position;
		yield return StartCoroutine(AO.Instance.lobObject(brownie, brownieInner, brownieInnerRot, chompMouth, 2f, 180, 1.0f));
		brownie.AddComponent<Baseline>();
		AO.PlayAudioClip("Sounds/Briberio/AntLionWalk");
		brownieInnerRot.GetComponent<SpriteTranslator>().enabled = false;
		brownie.GetComponent<Baseline>().enabled = false;
		AO.PlayAudioClip("Sounds/Briberio/AntLion");
		// There are two shakes, of 2 s and then 1 s, each followed by a wait of about its length,
		// before the ant lion animates and moves to (-5437, -50).
		iTween.ShakePosition(GameObject.Find("AntLion"), new Vector3(2,0,2), 2);
		yield return new WaitForSeconds(2f);
		iTween.ShakePosition(GameObject.Find("AntLion"), new Vector3(2,0,2), 1);
		yield return new WaitForSeconds(1.1f);
		StartCoroutine(antLionTrans.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-5437,-50), GameObject.Find("AntLion"),2 ));
		antLionTrans.Find("AntLionInner").GetComponent<AntLionAnimation>().Stop();
		AO.TurnOffTriggerCollider("TripInMonsterRoom, AntLion");
		// The brownie leaves the inventory only after the ant lion has finished moving.
		Inventory.Instance.loseinv("Brownie");
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1f));
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
    {
        yield return null;
    }
	
	public override void AfterExit()
	{
		StartCoroutine(timer());
	}
	
	IEnumerator timer()
	{
		yield return new WaitForSeconds(13f);
		// This is checked after the wait, so reaching WalkTubeDoorAndOpen within 13 seconds avoids
		// the death sequence.
		if(SequenceController.Instance.currentSequence != "WalkTubeDoorAndOpen")
			SequenceController.Instance.StartSequence("TripAndEatenByChompers");
	}
}
