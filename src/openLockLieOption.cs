/*
 * Opens the Room3 lock the same way as TorchLock, except that GrumpyRobot goes to state 3 instead
 * of 2. SequenceEnd is overridden with a body that only waits one frame.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class openLockLieOption : DefaultEventSequence 
{
	IEnumerator openlock()
	{
		GameObject lk = GameObject.Find("Lock");
		
		lk.GetComponent<SpriteTranslator>().enabled = false;
		lk.GetComponent<BoxCollider>().enabled = false;
		
		ObjectstatesUFOInternal.Instance.room3Lock = true;
		AO.sounds.objectpickup();
		AO.SetObjectState("StorageUnit1",2);
		AO.SetObjectState("GrumpyRobotRedControlBox",3);
		AO.SetObjectState("GrumpyRobot",3);
		AO.EndZoomedObject("GrumpyRobotAccessPanelZoomed");
		
		yield return null;
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
