using UnityEngine;
using System.Collections;

/// <summary>
/// Event that starts the console red light blinking and makes the plasma controls clickable.
/// </summary>
public class InstallPlasmaCoupling: DefaultEventSequence {
	
	IEnumerator redlighton()
	{
		yield return null;
		GameObject.Find("ComConsoleREDLIGHT").GetComponent<BlinkingConsoles>().enabled = true;
		// The flag is kept in ObjectstatesBriberio alongside the component being enabled.
		ObjectstatesBriberio.Instance.plasmaConsoleBlinking = true;
		AO.TurnOnTriggerCollider("PlasmaControls");
		
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}

}
