using UnityEngine;
using System.Collections;

public class IgniteRocketState2 : DefaultEventSequence
{
	public IgniteRocketState2()
	{
	}
	
	/// <summary>
	/// This flag is static, so RobotCountdown can read it. It outlives this component and is reset
	/// on Start only when no save was loaded.
	/// </summary>
	public static bool killedBot = false;
	
	void Start()
	{
		if( SaveSystemV1.Instance.saveLoaded == false )
			killedBot = false;
	}
	
	IEnumerator check()
	{
		// A positive x scale counts as spilled; for example, SpillOrangeCan grows
		// OrangeOozeBigSpill to 0.76.
		if( GameObject.Find("PinkOozeBigSpill").GetComponent<SpriteTranslator>().scale.x > 0 )
		{
			if( GameObject.Find("OrangeOozeBigSpill").GetComponent<SpriteTranslator>().scale.x > 0 )
			{
				killedBot = true;
				AO.TurnOffTriggerCollider("AutoDeathTrigger");
				GameObject.Find("Sequences").GetComponent<RobotCountdown>().StopCountdown();
			}
			else
			{
				killedBot = false;
				
				yield return StartCoroutine( AO.Instance.AIWalkToPoint( new Vector2(-15140,-48) ) );
				
				AO.Instance.Face("Talandra", AO.FacingDir.Top);
				
				yield return null;
				
				yield return StartCoroutine( AO.Instance.PlayCharacterInteractionAni("Talandra") );
				
				GameObject.Find("ShipFlame").particleSystem.Play();
				
				AO.PlayAudioClip("EngineIgnite5sec", .5f );
			}
		}
		else
		{
			killedBot = false;
			
			yield return StartCoroutine( AO.Instance.AIWalkToPoint( new Vector2(-15140,-48) ) );
			
			AO.Instance.Face("Talandra", AO.FacingDir.Top);
			
			yield return null;
			
			yield return StartCoroutine( AO.Instance.PlayCharacterInteractionAni("Talandra") );
			
			GameObject.Find("ShipFlame").particleSystem.Play();
			
			AO.PlayAudioClip("EngineIgnite5sec", .5f );
		}
		
		yield return null;	
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}

	public override void AfterExit ()
	{
		if( killedBot )
			SequenceController.Instance.StartSequence("SuccessBlowUpRobot");
	}
}
