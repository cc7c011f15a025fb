/*
 * Event sequence that starts the monster encounter. It aligns the health text, starts the head
 * bob, pans the camera to the monster and back, and starts the attack loop. It then changes the
 * music and turns saving off.
 */
using UnityEngine;
using System.Collections;

public class MonsterAttack : DefaultEventSequence {

	IEnumerator startattack () 
	{
		GameObject.Find("AmmutHealthMeterText").GetComponent<TextButtonBase>().Align(); 
		yield return null; 
		
		GameObject monster = GameObject.Find("Monster"); 
		monster.GetComponent<ShirShirMovement>().StartHeadBob(); 
		// The pan target is the monster's x and z. Each camera move is awaited, with half a second
		// in between.
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(monster.transform.position.x, monster.transform.position.z),1f));
		yield return new WaitForSeconds(.5f);
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(1f));
		// The attack loop is not awaited, because it only ends when the monster's movement is
		// stopped.
		StartCoroutine(monster.GetComponent<ShirShirMovement>().Sequence());
		AO.Instance.ChangeBackgroundMusic("Music/SETRuralAmutShirShirAttack"); 
		
		SaveSystemV1.Instance.SetAllowSaving(false);
	} 

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
}
