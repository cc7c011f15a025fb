/*
 * Plays the ant lion eating Ammut. The creature is warped in, walks up beside the player, roars
 * with a distortion effect, hides Ammut's sprite and walks back. Exiting then opens the death
 * menu.
 */
using UnityEngine;
using System.Collections;

public class AmmutEatenUpperLevel : DefaultEventSequence {
	
	public override void SequencePreload ()
	{
	
	}

	IEnumerator ammuteaten()
	{
		Transform antLionInner = GameObject.Find ("AntLionInner").transform;
		antLionInner.localPosition = new Vector3(antLionInner.localPosition.x,antLionInner.localPosition.y,0);
		antLionInner.gameObject.GetComponent<Baseline>().enabled = false;
		AO.WarpMoveGlobal("AntLion", new Vector3(-5667,25,48));
		StartCoroutine(GameObject.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));
		// The target is 90 units left of the player and 25 further in z, so a player at (100, 10,
		// 0) gives (10, 10, 25). The walk takes 3 seconds, matching the wait below.
		Vector3 moveToPoint = new Vector3(AO.player.transform.position.x - 90, AO.player.transform.position.y, AO.player.transform.position.z + 25);
		StartCoroutine ((AO.Instance.MoveobjTowardsOverTime(moveToPoint,GameObject.Find ("AntLion"),3)));
		
		AO.PlayAudioClip ("Sounds/Briberio/AntLionWalk",0.4f);
		yield return new WaitForSeconds (3);
		AO.PlayAudioClip ("Sounds/Briberio/AntLion",0.5f);
		StartCoroutine (ImageEffectsRenvevik.Instance.PlayEffect (ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2,2));
		yield return new WaitForSeconds (1);
		AO.TurnOffSprite ("Ammut");
		// This is started without waiting, so the coroutine ends while the ant lion is still
		// walking away.
		StartCoroutine (AO.Instance.MoveobjTowardsOverTime (new Vector2(-5667, 48),GameObject.Find ("AntLion"),3));

		

	}

	public override IEnumerator SequenceEnd()
	{

		yield return null;
	}
	public override void AfterExit()
	{
		MainMenuEx2d.Instance.deathMenu();
	}
}
