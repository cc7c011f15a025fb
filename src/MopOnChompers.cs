using UnityEngine;
using System.Collections;

/// <summary>
/// Event where the ant lion comes for the player, takes the mop instead and walks off; afterwards
/// the eaten-by-chompers sequence runs.
/// </summary>
public class MopOnChompers : DefaultEventSequence {
	
	/// <summary>
	/// Cleared by StopTimer so waitToEat does not trigger the trip sequence.
	/// </summary>
	private bool eat = true;
	
	IEnumerator startchomperswalk()
	{
		
		// The death trigger is turned off so the ant lion reaching the player does not kill them.
		AO.TurnOffTriggerCollider("TriggerDeathAntLion");
		GameObject antLion = GameObject.Find("AntLion");
		StartCoroutine(antLion.transform.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));
		SoundEffects.PlayAudioClip("Sounds/Briberio/Chompers1");
		yield return null;
		AO.Instance.Face("Ammut", AO.FacingDir.Left);
		// Stops 109.5 units left of the player and 33 further in z.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2((AO.player.transform.position.x-109.5f),(AO.player.transform.position.z+33)), antLion, 2));
		antLion.transform.Find("AntLionInner").GetComponent<AntLionAnimation>().Stop();
		//end the anim wich dude picking out mop when chompers are near
		AO.Instance.PlaySpriteAnimation("Ammut","Ammut_MopOut");
		yield return new WaitForSeconds(0.5f);
		//display a sprite of the mop in the chomper's mouth
		AO.TurnOnSprite("mopInChompers");
		StartCoroutine(antLion.transform.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));	
		Vector3 antLionPos = antLion.transform.position;
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2((antLionPos.x-25),(antLionPos.z+25)), antLion, 1));
		
		antLion.transform.Find("AntLionInner").GetComponent<AntLionAnimation>().Stop();
		// State 2 is set once the mop is taken.
		AO.SetObjectState("SkeletonWithGun",2);
		yield return new WaitForSeconds(0.5f);
		//fade out the mop in the chomper's mouth
		AO.Instance.FadeOutSprite("mopInChompers",0.5f);
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
		
	}
	
	public override void AfterExit()
	{
		SequenceController.Instance.StartSequence("EatenByChompersStanding");	
		
	}
	
	//called if the player clicks the mop after the room is cleared
	public void StopTimer()
	{
		// StopCoroutine by name stops only a coroutine started by the string name, so eat is also
		// cleared as a second guard.
		StopCoroutine("waitToEat");
		eat = false;
	}
	
	IEnumerator waitToEat()
	{
		AO.Instance.FadeOutSprite("mopInChompers",3f);
		yield return new WaitForSeconds(3f);
		
		if(eat){
			AO.TurnOffSprite("mopInChompers");
			//make sure the user is still in the room with the chompers, i.e. not currently in an event
			if (SequenceController.Instance.currentSequence != "PickUpLFG"){
				//start the start seq so Bik starts to walk, then trips
				SequenceController.Instance.StartSequence("TripAndEatenByChompers");
				
			}
		}
	}
}
