/*
 * Starts the flashlight check coroutine unless the flashlight sprite is already fully opaque.
 */
using UnityEngine;
using System.Collections;

public class TurnOnFlashlight : DefaultEventSequence {
	
	private IEnumerator flashlighton()
	{
		
		// Any alpha other than exactly 1, such as 0.5, starts the check, which runs without being
		// awaited.
		if(GameObject.Find("2dFlashLight").GetComponent<SpriteTranslator>().spriteColor.a != 1)
		{
			StartCoroutine(GameObject.Find("Sequences").GetComponent<BikFlashlight>().CheckToTurnOnFlashlight());
		}
		
		yield return null;
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
