/*
 * Restarts BriberioFunctions.RandomShipShake with 10 and 22, hosted on AO's instance rather than
 * on this component.
 */
using UnityEngine;
using System.Collections;

public class restartShipShake : DefaultEventSequence {
	private System.Collections.IEnumerator shake()
	{
		AO.Instance.StartCoroutine(AO.controlcenter.GetComponent<BriberioFunctions>().RandomShipShake(10,22));
		yield return null;
	}
	
    public override System.Collections.IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
