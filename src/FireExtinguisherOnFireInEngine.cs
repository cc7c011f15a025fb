/*
 * Runs a scripted event sequence in which Ammut walks to a point, uses the fire extinguisher and
 * plays a whimper sound; after the sequence exits, it starts one of two follow-up sequences based
 * on Tatenen's depth.
 */
using UnityEngine;
using System.Collections;

public class FireExtinguisherOnFireInEngine : DefaultEventSequence {
	
	IEnumerator extinguisherwhimpers()
	{
		AO.inventory.loseinv("FireExtinguisher");		
		// Waits until Ammut arrives before showing the use sprite.
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(642,-556)));
		
		// The oxygen-mask variant is used while the mask is worn.
		if(ObjectstatesBriberio.Instance.hasOxyGenMaskOn)
			AO.Instance.FaceAndShowSprite("Ammut", AO.FacingDir.Right, "Ammut_SideUse1OXYMASK");
		else
			AO.Instance.FaceAndShowSprite("Ammut", AO.FacingDir.Right, "Ammut_SideUse1");
		
		AO.TurnOnSprite("FireExtinguisherAmmutHand");
		yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/Briberio/FireExtinguisherWhimper", 1));
		
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		AO.TurnOffSprite("FireExtinguisherAmmutHand");
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}


	public override void AfterExit ()
	{
		// A z of -300 starts the Down sequence; -294 or above starts Up.
		if(GameObject.Find("Tatenen").transform.position.z < -294)
			SequenceController.Instance.StartSequence("FireExtOnFireTatDown");
		else
			SequenceController.Instance.StartSequence("FireExtonFireTatUp");
	}

}
