/*
 * Event sequence that checks whether the dumpster stands in the right place and, on exit, starts
 * either takepartsSuccess or takepartsfail.
 */
using UnityEngine;

public class TryTakeParts : DefaultEventSequence 
{
 
	/// <summary>
	/// Set only to true, by trytake; it is read in AfterExit.
	/// </summary>
	bool success = false;
	
	System.Collections.IEnumerator trytake()
	{
		yield return null;
		Vector3 dumpsterPos = GameObject.Find("dumpster").transform.position;
		
		// Success needs x strictly between 4238 and 4323 and z above -126. For example, (4300,
		// -100) succeeds, and (4323, -100) fails on x.
		if(dumpsterPos.x > 4238f && dumpsterPos.x < 4323f && dumpsterPos.z > -126f)
		{
			success = true;
		}
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
				
		if(success) 
		{ 
			SequenceController.Instance.StartSequence("takepartsSuccess");
		}
		else
		{
			SequenceController.Instance.StartSequence("takepartsfail");
		}
	}
}
