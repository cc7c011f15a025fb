using UnityEngine;
using System.Collections;

public class GuardsSeeGrenade : DefaultEventSequence
{
	public GuardsSeeGrenade()
	{
		
	}
	
	IEnumerator thugfire()
	{
		yield return StartCoroutine( AO.Instance.ChangeCamFollowTarget( GameObject.Find("Cart").transform, 1f ) );
		
		yield return StartCoroutine( AO.Instance.NPCWalkToPoint( new Vector3(-10020,0,-80), "Cart" ) );
		
		AO.Instance.Face("SetThug2", AO.FacingDir.Bottom);
		AO.Instance.Face("SetThug", AO.FacingDir.Bottom);
		
		yield return null;
		
		AO.ChangeSprite( GameObject.Find("SetThug2"), "SetThug_Front1GUN");
		AO.ChangeSprite( GameObject.Find("SetThug2"), "SetThug_Front1GUN");

		FireBlasterTimer thugBlaster = GameObject.Find("SetThug2").GetComponent<FireBlasterTimer>();
		
		thugBlaster.SetTarget( GameObject.Find("Cart") );
		thugBlaster.FireLaser();
		
		yield return null;
		
		// The 0.3 s pause separates the shot from the cart disappearing and exploding.
		yield return new WaitForSeconds(.3f);
		AO.TurnOffSprite("Cart");
		AO.Play2dExplosion( GameObject.Find("Cart").transform.position, true, new Vector2( 2, 2 ) );
		 
		// The final 2 s wait lets the explosion play before the coroutine ends.
		yield return new WaitForSeconds(2f);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
}
