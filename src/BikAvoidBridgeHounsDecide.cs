/*
 * AfterExit plays BikAvoidBridgeHouns the first time and BikAvoidBridgeHounsNeg every time after
 * that.
 */
using UnityEngine;
using System.Collections;

public class BikAvoidBridgeHounsDecide : DefaultEventSequence 
{
	IEnumerator Decide()
	{
		yield return null;
	}
  
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
    public override void AfterExit ()
    {
        if(ObjectstatesBriberio.Instance.bikSawHounsBridge == true)
        {
            SequenceController.Instance.StartSequence("BikAvoidBridgeHounsNeg");              
        }
        else
        {
            // The flag is set before the first sequence starts, so any later call takes the Neg
            // branch.
            ObjectstatesBriberio.Instance.bikSawHounsBridge = true;
            SequenceController.Instance.StartSequence("BikAvoidBridgeHouns");              
        }
    }
}
