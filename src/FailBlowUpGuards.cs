using UnityEngine;
using System.Collections;

/// <summary>
/// No steps of its own beyond the default sequence handling.
/// </summary>
public class FailBlowUpGuards : DefaultEventSequence
{
	public FailBlowUpGuards()
	{
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
}
