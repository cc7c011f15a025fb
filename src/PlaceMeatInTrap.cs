/*
 * Event sequence for placing meat in the trap; after exit it branches on whether the
 * "StringInTrap" sprite is enabled. With the string, it starts "MeatTrapWithString", turns saving
 * off and waits for that sequence to end. It then walks the pet to the trap, and if no sequence is
 * running, resets the trap, the camera and the pet's patrol. Without the string, it only starts
 * "MeatTrapWithoutString".
 */
using UnityEngine;
using System.Collections;

public class PlaceMeatInTrap : DefaultEventSequence {

	IEnumerator decide()
	{
		GameObject.Find("petTarget").GetComponent<AdventureAIPatrolAdvanced>().StopMoving(); 
		yield return null; 
		
	}
	
	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		if(GameObject.Find("StringInTrap").GetComponent<SpriteTranslator>().enabled)
		{
			StartCoroutine(waittospringtrap());
		}
		else
		{
			StartCoroutine(waitformeattrapnostring());
		}
	}

	IEnumerator waittospringtrap()
	{
		// Saving stays off until the pet's visit to the trap is over, even if another sequence has
		// started by then.
		SaveSystemV1.Instance.SetAllowSaving(false); 
		
		SequenceController.Instance.StartSequence("MeatTrapWithString"); 
		yield return null; 
		GameObject.Find("petTarget").GetComponent<AdventureAIPatrolAdvanced>().StopMoving();
		// Waits for the walk-block obstacle to finish its manual z update of 500.
		yield return StartCoroutine(GameObject.Find("TrapWalkBlock").GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(500f)); 
		while(SequenceController.Instance.sequenceRunning)
		{
			yield return null; 
		}
		AO.PlayAudioClip("Sounds/SETCityTwo/vleep"); 
		AO.Instance.NPCWalkToPointNoYield(new Vector3(5064f,2f,298f), "pet"); 
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("pet")); 
		yield return new WaitForSeconds(1f); 
		// The reset is skipped if any sequence started during the pet's walk, but saving is turned
		// back on either way.
		if(!SequenceController.Instance.sequenceRunning)
		{
			AO.MouseWaitIcon(true);
			AO.EndZoomedObjectImmidiate("PullString"); 
			AO.PlayAudioClip("Sounds/SETCityTwo/vleep"); 
			AO.TurnOffSprite("FoodInTrap"); 
			GameObject.Find("petTarget").GetComponent<AdventureAIPatrolAdvanced>().StartPatrolling(true);
			yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2f)); 
			AO.MouseWaitIcon(false);
		}
		SaveSystemV1.Instance.SetAllowSaving(true); 
	}

	IEnumerator waitformeattrapnostring()
	{
		SequenceController.Instance.StartSequence("MeatTrapWithoutString"); 
		yield return null; 
	}
}
