/*
 * Event sequence for the farm robot's explosion. The preload starts a Z move on FarmBotWalkBlock's
 * obstacle, and closediag ends the dialogue and moves the camera to the robot. explode plays the
 * sounds and explosion sprite, hides the robot and knocks over and fades both guards; later steps
 * return the camera and animate Guard3. SequenceEnd waits about four seconds, and AfterExit sets
 * the Briberio state and loads that level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class robotexplosionseq : DefaultEventSequence{
	
	// Use this for initialization
	public robotexplosionseq(){
		
	}
	override public void SequencePreload(){
		StartCoroutine(GameObject.Find("FarmBotWalkBlock").GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(50));
	}

	IEnumerator closediag(){
		AO.dialoguebox.ForceEnd();
		AO.MouseWaitIcon(true);
		yield return null;
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("BrokenFarmRobot").transform,1));
		
	}
	IEnumerator explode(){
		yield return null;
		// The build-up clip is awaited, so the explosion sound, glitch and sprite start only after
		// it ends.
		yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/Baste/RobotBuildUpAndExplode",.4f));
		AO.PlayAudioClip("Sounds/Baste/RobotExplode");
		StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
		GameObject exp = GameObject.Find("BotExplosion");
		exp.GetComponent<SpriteTranslator>().enabled = true;
		exp.GetComponent<SpriteAnimationTranslator>().PlayAnim("Explosion2d");
		yield return new WaitForSeconds(.5f);
		// The explosion sprite stays enabled for half a second, then is disabled again.
		exp.GetComponent<SpriteTranslator>().enabled = false;
		AO.TurnOffSpriteAndCollider("BrokenFarmRobot");
		AO.TurnOffTriggerCollider("RobotMaintanencePanel");
		AO.TurnOffSprite("brokenrobotshadow");
		AO.TurnOffSprite("brokenrobottape");

		AO.CharacterFallOver("Guard1",AO.fallDirection.right);
		AO.CharacterFallOver("Guard2",AO.fallDirection.right);
		AO.Instance.FadeOutSprite("Guard1",1);
		AO.Instance.FadeOutSprite("Guard2",1);
		yield return new WaitForSeconds(1);
		// The guard and NoPassGuards colliders go off only after the 1-second fade has had its
		// wait.
		AO.TurnOffTriggerCollider("Guard1");
		AO.TurnOffTriggerCollider("Guard2");
		AO.TurnOffTriggerCollider("NoPassGuards");
	}

	IEnumerator changecambackammut(){
		AO.Instance.FadeOut(2.9f);

		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform,3));
		yield return null;

	}

	IEnumerator blinkguard(){
		yield return null;
		AO.Instance.PlayCharacterAnim(GameObject.Find("Guard3"),"guardcutinhalf");
		yield return StartCoroutine(GameObject.Find("Guard3").GetComponent<SpriteTranslator>().Hit());

	}

	override public IEnumerator SequenceEnd(){
		yield return null;
		yield return new WaitForSeconds(4);

	}

	override public void AfterExit(){
		
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.BriberioPullIntoBasteStation;
		AO.LoadNewLevel("Briberio");

	}
}
