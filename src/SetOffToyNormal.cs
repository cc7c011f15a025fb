using UnityEngine;
using System.Collections;

public class SetOffToyNormal : DefaultEventSequence
{
	public SetOffToyNormal()
	{
	}
	
	IEnumerator setoff()
	{
		// The start position is captured first because every waypoint is relative to it; for
		// example, from (x, z) the second leg heads to (x - 70, z + 75).
		Vector3 origCopPos = GameObject.Find("toyHoverCopter").transform.position;
		
		AO.TurnOnSprite("toyHoverCopter");
		
		Transform copter = GameObject.Find("toyHoverCopter").transform;
		
		SoundEffects.PlayRepeatingSound("Sounds/SETCityOne/toyCopternoise", "copterNoise");
		
		yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( copter, new Vector2( origCopPos.x, origCopPos.z + 25f ), 1f ) );
		yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( copter, new Vector2( origCopPos.x - 70f, origCopPos.z + 75f ), 1.5f ) );
		yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( copter, new Vector2( origCopPos.x + 50f, origCopPos.z + 45f ), 2f ) );
		yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( copter, origCopPos, 1f ) );
		
		AO.TurnOffSprite("toyHoverCopter");
		
		SoundEffects.StopRepeatingSound("copterNoise", 2);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
