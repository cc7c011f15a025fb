/*
 * After exit, shows the wait icon and waits about 2.3 s. If the player is not dead, it then fades
 * screen and music, waits 5 s, sets the Baste farm state to its introduction and loads the
 * BasteFarm level.
 */
using UnityEngine;
using System.Collections;

public class DefeatedBothHouns : DefaultEventSequence {	
	
	private IEnumerator placeholder(){
		
		yield return null;
		
	}
	
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	
	public override void AfterExit() {
		StartCoroutine(checkIfAmmutAlive());
	}
	
	private IEnumerator checkIfAmmutAlive(){
		
		AO.MouseWaitIcon(true);
		
		yield return new WaitForSeconds(.3f);
		
		AO.MouseWaitIcon(true);
		
		yield return new WaitForSeconds(2f);
		AO.MouseWaitIcon(true);
		
		if(!AO.player.GetComponent<FireBlasterPlayerScript>().playerDead){
			AO.Instance.FadeOut(2f);
			AO.Instance.FadeOutBackgroundMusic(2f);
			yield return new WaitForSeconds(5f);
			GlobalVariablesHolder.Instance.CurrentBasteFarmState=GlobalVariablesHolder.BasteFarmState.BasteIntroduction;
			AO.LoadNewLevel("BasteFarm");
		}
		
		
	}
	
	
	
}
