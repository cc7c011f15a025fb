using UnityEngine;
using System.Collections;

public class RobotCountdown : DefaultEventSequence
{
	public RobotCountdown()
	{
	}
	
	IEnumerator startcount()
	{
		yield return null;
		
		AO.SetObjectState("PinkOozeCan", 2);
		AO.SetObjectState("orangeOozeCan", 2);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}

	public override void AfterExit ()
	{
		// The coroutine is started by its string name, because StopCoroutine("countdown") only
		// stops coroutines that were started that way.
		StartCoroutine("countdown");
	}
	
	public void StopCountdown()
	{
		StopCoroutine("countdown");
	}	
	
	public void RestartCountdown()
	{
		StartCoroutine("countdown");
	}
	
	public IEnumerator countdown()
	{
		AO.Instance.Face("BarRobot", AO.FacingDir.Top);
		
		yield return new WaitForSeconds(10);
		
		// The attack waits until no sequence is running, iMode is off and time is not paused.
		while( SequenceController.Instance.sequenceRunning || GameManager.Instance.iMode || Time.timeScale == 0 )
			yield return null;
		
		if( IgniteRocketState2.killedBot == true )
			yield break;
	
		AO.MouseWaitIcon( true );
		yield return StartCoroutine( AO.Instance.chars("L#JFL LKDJF(! LKJDF*#!", "BarRobot" ) );
		AO.MouseWaitIcon( false );
		
		yield return null;
		
		// killedBot is checked again here, since it may have become true while the robot was
		// speaking.
		if( IgniteRocketState2.killedBot == true )
			yield break;

		AO.MouseWaitIcon( true );
		
		AO.Instance.StopPlayerCharacterMoving();
		Transform Talandra = AO.player.transform;
		Transform RobotLaser = GameObject.Find("RobotLaser").transform;
		
		AO.PlayAudioClip("Sounds/SETCityOne/RobotLaserSound");
		AO.Instance.FadeInSprite("RobotLaser",1f,0);
		GameObject.Find("RobotLaser").transform.localPosition = new Vector3(3,44f,.01f);
		// Over 0.5 s the laser travels to the player's x, 25 units above the player's z.
		yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( RobotLaser, new Vector2( Talandra.position.x, Talandra.position.z + 25f ),.5f ) );
		AO.PlayAudioClip("Sounds/SETCityOne/RobotLaserHIT", .5f);
		AO.Instance.FadeOutSprite("RobotLaser", .01f);
		AO.Instance.FadeOutSprite("Talandra", 1f );
		GameObject.Find("RobotLaserHit3").particleSystem.Play();
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.5f);
		
		SequenceController.Instance.StartSequence("RobotFail");
		
		// deathptwo starts only after "RobotFail" has finished running.
		while( SequenceController.Instance.sequenceRunning == true )
			yield return null;
		
		StartCoroutine( deathptwo() );
	}
	
	IEnumerator deathptwo()
	{
		yield return null;
		
		yield return StartCoroutine( GameObject.Find("Sequences").GetComponent<AutoRobotKill>().reset() );
		AO.MouseWaitIcon( false );
	}
}
