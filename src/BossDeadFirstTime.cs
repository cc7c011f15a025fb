/*
 * Boss defeat cutscene: the boss falls, the shield goes off, the boss gets up, and the robot walks
 * to it and explodes, which removes both of them. AfterExit turns off saving, sets object states
 * and colliders, then starts BossDeadPart2 from a delayed coroutine.
 */
using UnityEngine;
using System.Collections;

public class BossDeadFirstTime : DefaultEventSequence {
	IEnumerator fallover(){
		GameObject.Find("BossHealthMeterText").GetComponent<TextButtonBase>().Hide();
		yield return null;
		AO.PlayAudioClip("Sounds/shortblip");
		// The one-frame yields before and after the fall let each change apply before the side
		// sprite is set.
		AO.CharacterFallOver("BossWithWeapon",AO.fallDirection.left);
		yield return null;
		AO.ChangeSprite(GameObject.Find("BossWithWeapon"),"Boss-Side");
		yield return new WaitForSeconds(1f);
	}

	IEnumerator BikShutOffShield(){
		yield return StartCoroutine(GameObject.Find("Sequences").GetComponent<TurnOffBikShield>().shieldoff());
	}

	IEnumerator BossGetUp(){
		GameObject.Find("BossWithWeapon").GetComponent<CharacterWalkingAnimation>().enabled = true;
		yield return null;
		GameObject.Find("BossWithWeapon").transform.localEulerAngles = new Vector3(90,0,0);
		yield return null;
		AO.Instance.Face("BossWithWeapon",AO.FacingDir.Left);
	}

	IEnumerator gametrontoboss(){
		AO.PlayAudioClip("Sounds/SETCityTwo/robotpowerup");
		yield return StartCoroutine(AO.Instance.NPCWalkToPoint(GameObject.Find("BossWithWeapon").transform.position,"Robot"));
		// The explosion is placed at the robot's position once its walk to the boss has finished.
		AO.WarpMoveGlobal("RobotBossExplosion",GameObject.Find("Robot").transform.position);
		yield return null;
		AO.PlayAudioClip("Sounds/smallexp");
		GameObject.Find("RobotBossExplosion").particleSystem.Play();
		yield return null;
		BackgroundMusic.Instance.FadeOutBackgroundMusic(3f);
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2,1f));
		AO.TurnOffSpriteAndCollider("BossWithWeapon");
		AO.TurnOffSpriteAndCollider("Robot");
		AO.TurnOffSprite("RobotShadow");
		// RobotOnGround is put at the robot's last position so that it replaces the robot, which
		// was hidden just before.
		AO.WarpMoveGlobal("RobotOnGround",GameObject.Find("Robot").transform.position);
		GameObject.Find("BrokenRobotSmoke").particleSystem.Play();
	}


	public override IEnumerator SequenceEnd (){
				yield return null;
				yield return new WaitForSeconds(2f);
	}

	
	public override void AfterExit (){
		SaveSystemV1.Instance.SetAllowSaving(false);
		AO.SetObjectState("BrokenRobot",4);
		AO.TurnOffTriggerCollider("BossComputer,BossRoom/Vent,BossRoomEndClickBlocker,VentNegativeLeave");
		// AfterExit cannot wait, so the delayed follow-up runs as a coroutine on this component.
		StartCoroutine(AfterWait());
	}
	IEnumerator AfterWait(){
		yield return new WaitForSeconds(6);
		// After 6 seconds, polls every frame until no sequence is running, iMode is off and the
		// game is not paused. It then waits one more frame before starting BossDeadPart2.
		while(SequenceController.Instance.sequenceRunning||GameManager.Instance.iMode||Time.timeScale ==0){
			yield return null;
		}
		yield return null;
		SequenceController.Instance.StartSequence("BossDeadPart2");
	}
}
