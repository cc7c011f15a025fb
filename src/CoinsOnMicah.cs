/*
 * Sequence that, on exit, starts CoinsMicahPos only when mallowsState is 3 and the marshmallowsM
 * question is among the deactivated ones; in every other case it starts CoinsMicahNeg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsOnMicah : DefaultEventSequence 
{
	
	
	IEnumerator check()
	{
		
		yield return null;
		
	}


    #region Sequence End
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    #endregion
    #region After Exit
    public override void AfterExit()
    {
        // MicahFunctions_campscene.mallowstate3 sets state 3 and deactivates marshmallowsM in the
        // same call.
        if (Objectstates.Instance.mallowsState == 3 && AO.dialoguebox.deactiveQuestionsContains("marshmallowsM"))
        {
            SequenceController.Instance.StartSequence("CoinsMicahPos");
        }
        else
        {
            SequenceController.Instance.StartSequence("CoinsMicahNeg");
        }

    }//script was here
    #endregion
}
