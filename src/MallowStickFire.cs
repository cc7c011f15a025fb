/*
 * Walks the player to the fire and shows the roasting stick and particles. On sequence end it
 * swaps the raw stick for a cooked marshmallow and a woodpiece, hides the effects and marks the
 * player ready to sleep.
 */
using UnityEngine;
using System.Collections;

public class MallowStickFire : DefaultEventSequence {

	
	private IEnumerator RoastMallow()
	{
		
		AO.MouseWaitIcon(true);
		
		
		// Waits until the player reaches the spot beside the fire before the roasting visuals
		// start.
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(706, 2f, -123)));
		
		yield return null;
		
		GameObject.Find("BikMallowStick").GetComponent<SpriteTranslator>().enabled = true;
		GameObject.Find("BikMarshmallowParticles").GetComponent<ParticleSystem>().Play();
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		
		
	}
	
	
	public override IEnumerator SequenceEnd ()
	{
		AO.inventory.loseinv("MarshmallowStick");
		
		
		AO.inventory.addinv("marshmallowCooked,woodpiece");
		
		GameObject.Find("BikMallowStick").GetComponent<SpriteTranslator>().enabled = false;
		GameObject.Find("BikMarshmallowParticles").GetComponent<ParticleSystem>().Stop();
		
		Objectstates.Instance.readytosleep = true;
		
		GameObject.Find("TentsTrigger").GetComponent<Interactor>().overrideMoveToPoint = false;
		
		yield return null;
	}
	
	
	
	
}
