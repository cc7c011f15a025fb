/*
 * Alley arrival sequence for the hover car: preload warps the car to a fixed spot, one step swaps
 * to the sprite with no passengers, and another starts the car's smoke.
 */
using UnityEngine;
using System.Collections;

public class CarEntersAlley : DefaultEventSequence {
	
	public exAtlas SETAtlas;
	
	public override void SequencePreload () {
		
		AO.warpmove("HoverCar", new Vector3(-3760,.35f,-382));
		
	}
	
	public IEnumerator switchsprites () {
		
		
		// The sprite is swapped by turning the passenger version off and the empty version on.
		AO.TurnOffSprite("HoverCar");
		
		AO.TurnOnSprite("HoverCarNoPeops");
		
		
		yield return null;
		
	}
	
	IEnumerator rotatemovecar() {
		
		
		GameObject.Find("carSmoke").particleSystem.Play();
		
		yield return null;
		
	}
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
	}
	
}
