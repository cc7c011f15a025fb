using UnityEngine;
using System.Collections;

public class ExitPinPulledTakeGrenade : DefaultEventSequence
{
	IEnumerator exit()
	{
		// The explosion is placed from the current position of the character before that character
		// falls and fades.
		AO.Play2dExplosion( GameObject.Find("Ammut").transform.position, true, new Vector2( 2, 2 ) );
		AO.TurnOffSprite("Cart");
		
		yield return null;
		// One frame after the explosion so the fall starts on a fresh frame.
		AO.CharacterFallOver( "Ammut", AO.fallDirection.right );
		AO.Instance.FadeOutSprite("Ammut", 1f );
		
		AO.PlayAudioClip("Sounds/shortblip");
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
