/*
 * Event sequence in which both set guards fall over, fade out and are hidden. The guard-sight
 * death trigger is disabled and saving is allowed again. On exit the level changes to UFOInternal.
 */
using UnityEngine;

public class SuccessBlowUpGuards : DefaultEventSequence 
{
 
	System.Collections.IEnumerator killguards()
	{
		AO.CharacterFallOver("SetThug", AO.fallDirection.right);
		AO.CharacterFallOver("SetThug2", AO.fallDirection.left);
		
		// The fade starts 1 second after the fall, and the 2-second wait covers the 1.5-second
		// fade before the sprites are hidden.
		yield return new WaitForSeconds(1f);

		AO.Instance.FadeOutSprite("SetThug", 1.5f);
		AO.Instance.FadeOutSprite("SetThug2", 1.5f);
		
		yield return new WaitForSeconds(2.0f);
		
		AO.TurnOffSprite("SetThug");
		AO.TurnOffSprite("SetThug2");
		
		AO.TurnOffTriggerCollider("TriggerDeathGuardsSee");
		
		// reallow the player to save at this point
		SaveSystemV1.Instance.SetAllowSaving(true);
		
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
		// The second argument is passed to LoadNewLevel along with the level name UFOInternal.
		AO.LoadNewLevel("UFOInternal", "BridgeFoundBriberio");
	}
}
