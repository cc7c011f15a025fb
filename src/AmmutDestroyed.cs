/*
 * Starts the player's death sequence without waiting on it and holds for three seconds. On exit it
 * opens the death menu.
 */
using UnityEngine;
using System.Collections;

public class AmmutDestroyed : DefaultEventSequence {
	
	IEnumerator destroyAmmut(){
		StartCoroutine(AO.player.GetComponent<FireBlasterPlayerScript>().DeathSequence());
		yield return new WaitForSeconds(3);
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	public override void AfterExit(){
		MainMenuEx2d.Instance.deathMenu();
	}
}
