/*
 * Finishes the hall entry: it fires the start cube's hide handler, waits one second, engages the
 * probes and aligns FastForward; AfterExit aligns FastForward again when the sequence exits.
 */
using UnityEngine;
using System.Collections;

public class FirstEnterHall : DefaultEventSequence {
	
	IEnumerator finish(){
		Transform startCube = GameObject.Find ("Cube2Start").transform;
		startCube.Find ("BlasterProjectileHitCollider").GetComponent<CubeHide> ().OnInputDown ();
		yield return new WaitForSeconds(1f);
		UFOInternal_StateMethods.Instance.EngageProbes ();
		FastForward.Instance.Align ();
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	public override void AfterExit ()
	{
		FastForward.Instance.Align ();
	}
}
