/*
 * Starts the broken robot smoke when this sequence runs and stops it again in AfterExit.
 */
using UnityEngine;
using System.Collections;

public class EnterRepairManOfficeFirstTime : DefaultEventSequence {
	IEnumerator activatesmoke(){
		yield return null;
		GameObject.Find("BrokenRobotSmoke").particleSystem.Play();
	}
	public override IEnumerator SequenceEnd (){
				yield return null;
	}
	
	public override void AfterExit(){
		GameObject.Find("BrokenRobotSmoke").particleSystem.Stop();
	}
}
