using UnityEngine;
using System.Collections;

public class startbrownietimer : DefaultEventSequence {
	private System.Collections.IEnumerator starttimer()
	{
		yield return null;
		// The timer lives on BriberioFunctions; this only starts it.
		AO.controlcenter.GetComponent<BriberioFunctions>().StartBrownieTimer();
	}
    public override System.Collections.IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
