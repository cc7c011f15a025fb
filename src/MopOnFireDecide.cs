using UnityEngine;
using System.Collections;

/// <summary>
/// Called after you clicked on the mop once and an inner sequence already played. Decides what to do based on when/where you are when you click the
/// mop.
/// </summary>
public class MopOnFireDecide: DefaultEventSequence {
		
	
	IEnumerator Decide()
	{
		
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	/// <summary>
	/// The engine-fire mop sequence runs only with gravity on; while floating nothing follows.
	/// </summary>
	public override void AfterExit()
	{
		if (ObjectstatesBriberio.Instance.floating == false){
			SequenceController.Instance.StartSequence("MopOnFireInEngine");
		}
	}
}
