using UnityEngine;
using System.Collections;

public class TryFleeDuringBossFight : DefaultEventSequence
{

	IEnumerator tryflee(){
		yield return null;
	}
	
	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	/// <summary>
	/// Fleeing makes the boss retarget the exit vent and fire at it.
	/// </summary>
	public override void AfterExit ()
	{
		//Change Boss target and fire the gun
		GameObject targetvent = GameObject.Find("BossRoom/VentNegativeLeave");
		GameObject.Find("BossWithWeapon").GetComponent<FireBlasterTimer>().SetTarget(targetvent);
		GameObject.Find("BossWithWeapon").GetComponent<FireBlasterTimer>().FireLaser();

		StartCoroutine(wait());
	}

	/// <summary>
	/// The 0.5 second wait lines the grate's destruction up with the laser hit.
	/// </summary>
	IEnumerator wait(){
		//Wait till laser hits to break the vent
		yield return new WaitForSeconds(0.5f);
		//Destroy the Grate
		GameObject vent = GameObject.Find("BossRoom/Vent");
		vent.GetComponent<SpriteTranslator>().SetSprite("DestroyedGrate");
		// Both the grate's own collider and the leave trigger go off, so the vent can no longer be
		// used.
		vent.collider.enabled=false;
		AO.TurnOffTriggerCollider("VentNegativeLeave");
	}
}
