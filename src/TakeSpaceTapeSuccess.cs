/*
 * Event sequence whose two coroutines set the "AmmutCrouched" sprite to "Ammut_Crouch_armOut" or
 * "Ammut_Crouch_noGun", each followed by a one-frame yield.
 */
using UnityEngine;
using System.Collections;

public class TakeSpaceTapeSuccess : DefaultEventSequence {

	IEnumerator stickarmout()
	{
		GameObject.Find("AmmutCrouched").GetComponent<SpriteTranslator>().SetSprite("Ammut_Crouch_armOut"); 
		yield return null; 
	}
	IEnumerator putdownarm()
	{
		GameObject.Find("AmmutCrouched").GetComponent<SpriteTranslator>().SetSprite("Ammut_Crouch_noGun"); 
		yield return null; 
	}


	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
