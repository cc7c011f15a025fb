/*
 * A trip-wire trigger that reacts only to a collider named "Ammut". It turns its own collider off
 * so it fires once, then starts three coroutines: the control center's TripWire routine, two
 * blinks of its sprite over 2 seconds, and a sound played twice 3 seconds apart. After the second
 * sound it waits 3 more seconds and destroys its own GameObject, about 6 seconds after the
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class TipWire : MonoBehaviour{
	
		
	public TipWire()
	{
	}
	
	IEnumerator OnTriggerEnter(Collider obj)
	{
		if(obj.name == "Ammut")
		{	
		// The collider is disabled before anything starts, so later contacts cannot start the
		// sequence again.
		collider.enabled = false;
		StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().TripWire());
		StartCoroutine(Blink());	
		StartCoroutine(playSound());	
		yield return new WaitForSeconds(10);
		}
	}
	
	IEnumerator Blink()
	{
		this.GetComponent<SpriteTranslator>().enabled = false;
		yield return new WaitForSeconds(.5f);
		this.GetComponent<SpriteTranslator>().enabled = true;
		yield return new WaitForSeconds(.5f);
		this.GetComponent<SpriteTranslator>().enabled = false;
		yield return new WaitForSeconds(.5f);
		this.GetComponent<SpriteTranslator>().enabled = true;
		yield return new WaitForSeconds(.5f);
	}
	
	IEnumerator playSound()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("Sounds/randomEffect") as AudioClip, 
		    transform.position, 0.2f);
		yield return new WaitForSeconds(3);
		AudioSource.PlayClipAtPoint(Resources.Load("Sounds/randomEffect") as AudioClip, 
		    transform.position, 0.2f);
		yield return new WaitForSeconds(3);
		// The trip wire removes itself once the sound coroutine ends, about 6 seconds after being
		// triggered.
		Destroy(this.gameObject);
	}
}
