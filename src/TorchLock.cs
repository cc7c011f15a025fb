/*
 * Opens the Room3 lock. The lock's sprite and collider are turned off, room3Lock is set, a pickup
 * sound plays, three objects move to new states, and the zoomed access panel closes.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class TorchLock : DefaultEventSequence 
{
	IEnumerator OpenLock()
	{
		GameObject lk = GameObject.Find("Lock");
		
		lk.GetComponent<SpriteTranslator>().enabled = false;
		lk.GetComponent<BoxCollider>().enabled = false;
		
		ObjectstatesUFOInternal.Instance.room3Lock = true;
		AO.sounds.objectpickup();
		AO.SetObjectState("StorageUnit1",2);
		AO.SetObjectState("GrumpyRobotRedControlBox",3);
		
		// GrumpyRobot goes to state 2 here, whereas openLockLieOption sets it to 3.
		AO.SetObjectState("GrumpyRobot",2);
		
		
		AO.EndZoomedObject("GrumpyRobotAccessPanelZoomed");
		yield return null;
	}

}
