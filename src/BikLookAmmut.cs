/*
 * AfterExit starts a "BikLookAmmut_" sequence whose suffix depends on the Briberio state. For
 * example, AfterEscape gives "BikLookAmmut_RepairEscape".
 */
using UnityEngine;
using System.Collections;

public class BikLookAmmut : DefaultEventSequence 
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
        // The cases match the enum names as strings. Renaming a state makes its case stop
        // matching, and any unmatched state leaves the suffix empty.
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
        SequenceController.Instance.StartSequence("BikLookAmmut_"+result); 
    }
}
