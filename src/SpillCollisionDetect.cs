/*
 * When Ammut enters this trigger, SlipOnSpill starts, unless AO.waiting or gravity boots are on.
 */
using UnityEngine;

public class SpillCollisionDetect : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "Ammut" && !AO.waiting && !ObjectstatesBriberio.Instance.gravityBootsOn)
			SequenceController.Instance.StartSequence("SlipOnSpill");
	}
	
}
