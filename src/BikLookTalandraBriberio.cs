/*
 * AfterExit reads the current Briberio state and builds the Talandra look sequence name from it.
 * For example, BikBriberioGotoSET gives "BikLookTalandra_BriberioDowntime".
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Only BikBriberioGotoSET has a suffix; any other state starts "BikLookTalandra_".
/// </summary>
public class BikLookTalandraBriberio : DefaultEventSequence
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
            result = "BriberioDowntime";
            break;
        }
        SequenceController.Instance.StartSequence("BikLookTalandra_"+result);           
    }
    }
