/*
 * Ant lion attack that kills the standing player. The ant lion animates, the player stops, and the
 * ant lion moves over 2 s to a point 90 units lower in x and 25 higher in z than the player, at
 * height 11. A distortion effect and a fade follow, and the death menu opens after exit.
 */
using UnityEngine;
using System.Collections;


public class EatenByChompersStanding : DefaultEventSequence {
	
	private IEnumerator eaten(){
		
		GameObject antLion=GameObject.Find("AntLion");
		
		StartCoroutine(antLion.transform.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));
		AO.PlayAudioClip("Sounds/Briberio/Chompers1");
		
		AO.Instance.StopPlayerCharacterMoving();
		
		yield return null;
		
		Vector3 moveToPoint=new Vector3(AO.player.transform.position.x - 90 , 11, AO.player.transform.position.z + 25);
		
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(moveToPoint, antLion, 2f));
		
		AO.PlayAudioClip("Sounds/Briberio/Chompers1");
		
		
		yield return new WaitForSeconds(1.8f);
		
		AO.PlayAudioClip("Sounds/Briberio/AntLion", 0.5f);
		
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2f));
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(3f);
		
		
	}
	
	public override IEnumerator SequenceEnd(){
		
		yield return null;
		
	}
	
	public override void AfterExit() {
		MainMenuEx2d.Instance.deathMenu();
	}
	
}
