/*
 * Plays a death scene in which the player trips and is caught by an ant lion, then opens the death
 * menu. trip starts the creature's animation, stops the player and turns them. parttwo sends the
 * creature toward the player and plays sounds and a distortion effect. It fades out and waits long
 * enough for the fade to finish.
 */
using UnityEngine;
using System.Collections;

public class TripAndEatenByChompers : DefaultEventSequence 
{
	IEnumerator trip()
	{
		GameObject antLion = GameObject.Find("AntLion");
		
		StartCoroutine(antLion.transform.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));
		
		AO.PlayAudioClip("Sounds/Briberio/Chompers1");
		AO.Instance.StopPlayerCharacterMoving();
		// Stops the player's movement before setting the rotation, so later movement does not undo
		// the new facing.
		AO.player.transform.localEulerAngles = new Vector3(90,270,0);
		
		AO.PlayAudioClip("Sounds/shortblip");
		
		yield return null;
	}
	
	IEnumerator parttwo()
	{
		GameObject antLion = GameObject.Find("AntLion");
		// The target point is 100 units toward negative x from the player, at a fixed height of
		// 11. For example, a player at (500, 2, 30) gives (400, 11, 30).
		Vector3 moveToPoint = new Vector3(AO.player.transform.position.x -100, 11f, AO.player.transform.position.z);
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(moveToPoint, antLion, 2));
		
		AO.PlayAudioClip("Sounds/Briberio/Chompers1");

		yield return new WaitForSeconds(1.8f);
		AO.PlayAudioClip("Sounds/Briberio/AntLion", .5f);
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2,2f));
		AO.Instance.FadeOut(2);
		// Waits 3 seconds, so the 2-second fade has finished before the sequence ends and the
		// death menu opens.
		yield return new WaitForSeconds(3);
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
