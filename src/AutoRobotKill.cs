/*
 * Death-and-retry sequence for the robot countdown. die stops the countdown and the player, fires
 * the robot's laser at Talandra, fades her and the screen out, then plays the RobotFail inner
 * sequence. reset puts Talandra back at a fixed point and returns the button, rocket, ooze cans,
 * spills and triggers to their earlier states. It then fades the screen in and restarts the
 * countdown. The countdown is stopped in both coroutines and restarted only after the 2-second
 * fade-in has finished.
 */
using UnityEngine;
using System.Collections;

public class AutoRobotKill : DefaultEventSequence {
	
	
	
	IEnumerator die () {
		
		GameObject.Find("Sequences").GetComponent<RobotCountdown>().StopCountdown();
		
		// Clears the static killedBot flag before the retry.
		IgniteRocketState2.killedBot=false;
		AO.Instance.StopPlayerCharacterMoving();
		
		Transform Talandra = AO.player.transform;
		Transform RobotLaser = GameObject.Find ("RobotLaser").transform;
		
		
		yield return null;
		
		AO.PlayAudioClip("Sounds/SETCityOne/RobotLaserSound");
		AO.Instance.FadeInSprite("RobotLaser",1.0f,0);
		// The laser starts from this fixed local spot and is then lerped over 0.5 seconds to a
		// point 25 units past Talandra on z.
		RobotLaser.localPosition = new Vector3(3,44,.01f);
		
		
		
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(RobotLaser,new Vector2(Talandra.position.x,Talandra.position.z + 25 ), 0.5f));
		
		AO.PlayAudioClip("Sounds/SETCityOne/RobotLaserHIT",0.5f);
		AO.Instance.FadeOutSprite("RobotLaser", 0.01f);
		AO.Instance.FadeOutSprite("Talandra",1.0f);
		GameObject.Find("RobotLaserHit3").particleSystem.Play();
		AO.Instance.FadeOut(2.0f);
		
		// Waits 2.5 seconds, longer than the 2-second fade, so the screen is dark before RobotFail
		// starts.
		yield return new WaitForSeconds(2.5f);
		
		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence ("RobotFail"));
		
		yield return null;
		
		// reset is started and not awaited, so die ends while the reset goes on.
		StartCoroutine(reset());
		
	}
	
	public IEnumerator reset() {
		
		AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(-15121, -48));
		// A frame passes after the warp before Talandra is turned to face down.
		yield return null;
		AO.Instance.Face("Talandra",AO.FacingDir.Bottom);
		
		AO.TurnOnSprite("PlansToCap");
		AO.SetObjectState("RedIgniteButton",3);
		AO.TurnOnTriggerCollider("AutoDeathTrigger");
		AO.SetObjectState("Rocket",2);
		
		AO.SetObjectState("PinkOozeCan",2);
		AO.SetObjectState("orangeOozeCan",2);

		AO.TurnOnSprite("Talandra");
		AO.Instance.FadeInSprite("Talandra",1,0);
		
		GameObject.Find("PinkOozeCan").transform.localEulerAngles = new Vector3(90,0,0);
		GameObject.Find("orangeOozeCan").transform.localEulerAngles = new Vector3(90,0,0);
		
		// A zero scale hides each ooze spill again.
		GameObject.Find("PinkOozeBigSpill").GetComponent<SpriteTranslator>().scale = Vector2.zero;
		GameObject.Find("PinkOozeBigSpill2").GetComponent<SpriteTranslator>().scale = Vector2.zero;
		
		GameObject.Find("OrangeOozeBigSpill").GetComponent<SpriteTranslator>().scale = Vector2.zero;
		GameObject.Find("OrangeOozeBigSpill2").GetComponent<SpriteTranslator>().scale = Vector2.zero;
		
		AO.Instance.FadeInSprite("PinkOozeLine",1.0f,0.0f);
		AO.Instance.FadeInSprite("OrangeOozeLine",1.0f,0.0f);
		// A single comma-separated string names both cans.
		AO.TurnOnTriggerCollider("PinkOozeCan, orangeOozeCan");
		
		GameObject.Find("Sequences").GetComponent<RobotCountdown>().StopCountdown();
		yield return null;
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2.0f);
		
		// Restarted only after the fade-in wait, so the player sees the scene before the countdown
		// resumes.
		GameObject.Find("Sequences").GetComponent<RobotCountdown>().RestartCountdown();
		
	}

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
		
	}
	
	public override void AfterExit () {
		
	}
	
	
	
}
