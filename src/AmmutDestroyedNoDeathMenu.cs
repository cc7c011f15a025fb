/*
 * After one frame, starts the player's death sequence without waiting on it and holds for two
 * seconds. On exit it opens the death menu.
 */
using UnityEngine;
using System.Collections;

public class AmmutDestroyedNoDeathMenu : DefaultEventSequence {
	
	IEnumerator destroyed(){
		yield return null;
		StartCoroutine(AO.player.GetComponent<FireBlasterPlayerScript>().DeathSequence());
		yield return new WaitForSeconds(2);
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	public override void AfterExit(){
		MainMenuEx2d.Instance.deathMenu();
	}
}
