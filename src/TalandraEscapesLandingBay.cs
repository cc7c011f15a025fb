using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TalandraEscapesLandingBay : DefaultEventSequence
{
    
    private IEnumerator escape()
    {
        yield return null;
    }
    
	public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    /// <summary>
    /// The Briberio state is set to DefeatedMercs before loading so the level opens in that state.
    /// </summary>
    public override void AfterExit()
    {
        GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.DefeatedMercs;
        AO.LoadNewLevel("Briberio");
    }
	
}
