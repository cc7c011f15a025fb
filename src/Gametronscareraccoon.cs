/*
 * Raccoon scare. scareraccoon turns the device off, makes sure the VolumeKnob is at least 0.5, and
 * plays the NoiseMaker twice. It then clears the raccoon's colliders, sends it walking to (-941,
 * 2, -157), updates woodpiece and fades the raccoon out. raccoonFlashlight forwards to the
 * raccoon's RaccoonCampSiteTrigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gametronscareraccoon : DefaultEventSequence 
{

	#region Logic
	public IEnumerator scareraccoon()
	{
		AO.MouseWaitIcon(true);
		gametronbuttons.Instance.ForceOff();
		yield return new WaitForSeconds(1.1f);

		volumeslider knob = GameObject.Find("VolumeKnob").GetComponent<volumeslider>();
		// Below 0.5, the turnupvol inner sequence runs and the knob is then forced to 1.
		if (knob.volume < 0.5f)
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("turnupvol"));
			knob.volume = 1f;
		}

		AO.MouseWaitIcon(true);

		GameObject.Find("NoiseMaker").GetComponent<NoiseMaker>().playall();
		yield return new WaitForSeconds(2f);
		GameObject.Find("NoiseMaker").GetComponent<NoiseMaker>().playall();
		// Removes the playAll event that GameTronBegin set.
		GameTronEvents.Instance.RemoveEvent("playAll");

		AO.PlayAudioClip("Sounds/raccoonmulti");
		
		AO.TurnOffTriggerCollider("Raccoon");
		GameObject.Find("RaccoonBlockPath").collider.enabled = false;	
		AO.player.GetComponent<AIFollowNew>().ForceMoveAvoid();
		yield return null;
		AO.Instance.NPCWalkToPointNoYield(new Vector3(-941f, 2f, -157f), "Raccoon");
		yield return new WaitForSeconds(4f);
		AO.SetObjectState("woodpiece", 2);
		GameObject.Find("woodpiece").GetComponent<Interactor>().overrideMoveToPoint = false;
		AO.Instance.FadeOutSprite("Raccoon", 2f);
	}//scare raccoon
	
	IEnumerator raccoonFlashlight()
	{
		GameObject raccoon = GameObject.Find("Raccoon");
		raccoon.GetComponent<RaccoonCampSiteTrigger>().raccoonFlashlight();
		
		yield return null;
		
	}

	#endregion

}
