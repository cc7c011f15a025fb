/*
 * AfterExit decides what follows the course-setting sequence. Only DefeatedMercsWandering is
 * handled; in any other state nothing is started.
 */
using UnityEngine;
using System.Collections;

public class BasteSetCourseDecide : DefaultEventSequence 
{
    bool setCourse;
    string sequence;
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
        // Both values are reset on every call, so a result from an earlier call can never leak
        // into this one.
        setCourse = false;
        sequence = string.Empty;

        switch(GlobalVariablesHolder.Instance.CurrentLateroursState)
        {
        case GlobalVariablesHolder.BriberioState.DefeatedMercsWandering:
            //check to see if bik has eaten
            if(GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle) == true)
            {
                //has completed sandwich
                setCourse = true;   
                // This sequence is started only after the switch, through the setCourse check.
                sequence = "SetCourseForBasteAfterMercEncounter";
            }
            else
            {
                //havent eaten
                ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_ExitNoMouseWait,string.Empty);
                // The hungry branch sets the computer state and starts its own sequence directly,
                // leaving setCourse false.
                SequenceController.Instance.StartSequence("NotReadyToLeaveStillHungrey");    
            }
            break;
        }
        
        if(setCourse == true)
        {
            SequenceController.Instance.StartSequence(sequence);  
        }
    }
}
