/*
 * Controls a probe's hover. StartHover plays the animation after a random delay. turnOffProbe and
 * turnOnProbe hide or show the sprite, the shadow sprite and the collider together, and stop or
 * play the animation.
 */
using UnityEngine;
using System.Collections;

public class StaticProbeHover : MonoBehaviour {
	private float RandomNum1;
	public bool canHover = true;
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the upper bound, so the delay is 1, 2 or 3
		// whole seconds.
		RandomNum1 = Random.Range(1, 4);
	}
	
	public IEnumerator StartHover () {
		yield return new WaitForSeconds(RandomNum1);
		animation.Play();
	}

	public void turnOffProbe(){
		GetComponent<SpriteTranslator>().enabled = false;
		collider.enabled = false;
		transform.Find ("shadow").GetComponent<SpriteTranslator>().enabled = false;
		animation.Stop ();
	}

	public void turnOnProbe(){
		GetComponent<SpriteTranslator>().enabled = true;
		collider.enabled = true;
		transform.Find ("shadow").GetComponent<SpriteTranslator>().enabled = true;
		animation.Play ();
	}
}
