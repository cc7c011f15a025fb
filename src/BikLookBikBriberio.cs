using UnityEngine;
using System.Collections;

public class BikLookBikBriberio : DefaultEventSequence 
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
        switch(gLatState.ToString())
        {
        case "BikBriberioGotoSET":
            {
                result = "BriberioDowntime";
            }
            break;
        case "BikBeforeBrownieParty":
            {
                result = "BeforeHijacking";
            }
            break;
        case "MeetingMercs":
            {
                // An x greater than -447 is treated as standing on the Briberio; anything else
                // counts as the Houns ship.
                if(AO.player.transform.position.x > -447) //are you on the ship?
                {
                    result = "OnBriberioDuringHijack";
                }
                else //youre on the hounds ship
                {
                    // An object state of exactly 2 means the grate has been checked. Any other
                    // value gives the "before" line.
                    if( AO.GetObjectState("SecondGrateHounsShip") == 2) //have they checked the mask?
                    {
                        result = "OnHounsDuringHijackAfterLookTorture";      
                    }
                    else
                    {
                        result = "OnHounsDuringHijackBeforeLookTorture";      
                    }
                }
            }
            break;
        case "AfterEscape":
            {
                result = "RepairEscape";                  
            }
            break;
        }  
        // In a state with no case, result stays empty and "BikLookBik_" is started as it is.
        SequenceController.Instance.StartSequence("BikLookBik_"+result);             
    }
}
