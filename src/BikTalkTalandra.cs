/*
 * AfterExit hands the decision to a coroutine, because the chosen branch waits for Bik to finish
 * walking before the dialogue opens.
 */
using UnityEngine;
using System.Collections;

public class BikTalkTalandra : DefaultEventSequence 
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
        // The coroutine runs on this component, so it continues after AfterExit has returned.
        StartCoroutine(decideafterseq());    
    }
    /// <summary>
    /// Only BikBriberioGotoSET reacts, and it opens Ammut's dialogue page 2 from the same spot as
    /// BikTalkAmmut.
    /// </summary>
    IEnumerator decideafterseq()
    {
        switch(GlobalVariablesHolder.Instance.CurrentLateroursState)
        {
        case GlobalVariablesHolder.BriberioState.BikBriberioGotoSET:
            AO.MouseWaitIcon(true);
            yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(  507,  143))); 
            yield return null;
            AO.Instance.Face("Bik",AO.FacingDir.Top);
            AO.MouseWaitIcon(false);   
            AO.dialoguebox.startoverlay("Ammut","page2Start");
            break;
        }
    }
}
