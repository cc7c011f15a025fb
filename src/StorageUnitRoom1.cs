/*
 * Opens and closes the storage unit door by swapping the open and closed door sprites, with a
 * short sound and a pause after each swap.
 */
using UnityEngine;
using System.Collections;

public class StorageUnitRoom1 : DefaultEventSequence {
	
	
	IEnumerator OpenDoor ()
	{
		AO.TurnOffSprite("DoorClosed");
		AO.TurnOnSprite("DoorOpen");
		AO.PlayAudioClip("Sounds/shortblip");
		yield return new WaitForSeconds(1);
	}
	
	IEnumerator CloseDoor ()
	{
		// The fuel tank disappears before Ammut's interaction animation, and the door closes only
		// after that animation ends.
		AO.TurnOffSprite("FuelTankInStorageUnit");
		yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
		AO.TurnOffSprite("DoorOpen");
		AO.TurnOnSprite("DoorClosed");
		AO.PlayAudioClip("Sounds/shortblip");
		yield return new WaitForSeconds(.5f);
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
