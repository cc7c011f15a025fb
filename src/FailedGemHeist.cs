using UnityEngine;
using System.Collections;

public class FailedGemHeist : DefaultEventSequence
{
	IEnumerator blinkred()
	{
		ParticleSystem electrified = GameObject.Find("BikElectrified").particleSystem;
		// The particle effect is moved onto the player before the player sprite is hidden, so it
		// appears where the player stood.
		electrified.transform.position = AO.player.transform.position;
		electrified.Play();
		AO.TurnOffSprite("Bik");
		
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 2f));
		yield return new WaitForSeconds(2f);
		
		electrified.Stop();
	}
	
	IEnumerator resetroom()
	{
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.5f);
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(15423, -119));
		
		yield return null;
		
		AO.TurnOnSprite("Bik");
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		
		if( Inventory.Instance.InventoryContains("gem") )
		{
			Inventory.Instance.loseinv("gem", false);
			AO.TurnOnSpriteAndCollider("gem");	
		}
		
		AO.TurnOffSprite("GemCase");
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(2f);
		
		Transform lasers = GameObject.Find("Lasers").transform;
		
		foreach( Transform laserTran in lasers )
		{
			laserTran.Find("laserBeamBottom").collider.enabled = true;
		}
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
