using UnityEngine;
using System.Collections;

public class MoveMirrorPositionSuccess : DefaultEventSequence
{
	public MoveMirrorPositionSuccess()
	{
		
	}
	
	IEnumerator lockitin()
	{
		AO.PlaySuccessSound();
		
		PushPullObject.ReleaseNoSequence();
		
		yield return StartCoroutine( StopGrabMirror3.stopgrabStatic() );
		
		yield return null;
		
		// This walk is not awaited, so the player and the mirror move at the same time.
		AO.Instance.AIWalkToPointNoYield( new Vector3( 10249, 0, -128 ) );
		yield return StartCoroutine( AO.Instance.MoveobjTowardsOverTime( new Vector3( 10295, 0, -119 ), GameObject.Find("Mirror3"), .1f ) );
		
		AO.TurnOffSpriteAndCollider( "Hologram" );
		
		ObjectstatesSETCityOne.Instance.mirrorChecking = true;
	}
	
	IEnumerator mirror3Rot()
	{
		GameObject.Find("Mirror3").GetComponent<Interactor>().overrideObjectName = "Mirror";
		AO.SetObjectState( "Mirror3", 1 );
		
		yield return null;
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}

	public override void AfterExit ()
	{
	}
}
