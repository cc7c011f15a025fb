/*
 * AfterExit starts a "BikLookTatenen_" sequence whose suffix depends on the Briberio state. For
 * example, BikBeforeBrownieParty gives "BikLookTatenen_BeforeBrownieParty".
 */
using UnityEngine;
using System.Collections;

public class BikLookTatenenBriberio : DefaultEventSequence 
{
	IEnumerator decide()
	{
		yield return null;
	}
  
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
    }
    
    public override void AfterExit ()
    {
        GlobalVariablesHolder.BriberioState gLatState = GlobalVariablesHolder.Instance.CurrentLateroursState;
        
        string result = string.Empty;
        // Matching is done on the enum names as strings. Any state without a case starts
        // "BikLookTatenen_" with an empty suffix.
        switch(gLatState.ToString())
        {
        case "BikBriberioGotoSET":
            result = "BriberioDowntime";
            break;
        case "AfterEscape":
            result = "RepairEscape";                 
            break;
        case "BikBeforeBrownieParty":
            result = "BeforeBrownieParty";                 
            break;
        }
        SequenceController.Instance.StartSequence("BikLookTatenen_"+result); 
    }
}
