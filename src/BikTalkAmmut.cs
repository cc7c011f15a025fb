/*
 * AfterExit hands off to a coroutine, because some branches must wait for Bik to finish walking.
 * In BikBeforeBrownieParty Bik walks to (427,46) and Ammut's "start" dialogue opens. In
 * BikBriberioGotoSET Bik walks to (507,143) and "page2Start" opens. AfterEscape starts
 * DontDesturbAmmut. LeaveBasteEND and any unlisted state do nothing.
 */
using UnityEngine;
using System.Collections;

public class BikTalkAmmut : DefaultEventSequence 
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
        StartCoroutine(decideafterseq()); 
    }
    IEnumerator decideafterseq()
    {
        GlobalVariablesHolder.BriberioState gLatState = GlobalVariablesHolder.Instance.CurrentLateroursState;
        switch(gLatState)
        {
        case GlobalVariablesHolder.BriberioState.BikBeforeBrownieParty:
            // The wait icon stays on through the walk and one extra frame, and is cleared just
            // before the dialogue opens.
            AO.MouseWaitIcon(true);
            yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(  427,  46))); 
            yield return null;
            AO.Instance.Face("Bik",AO.FacingDir.Top);
            AO.MouseWaitIcon(false);
            AO.dialoguebox.startoverlay("Ammut","start");
            break;
        case GlobalVariablesHolder.BriberioState.BikBriberioGotoSET:
            AO.MouseWaitIcon(true);
            yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(  507,  143))); 
            yield return null;
            AO.Instance.Face("Bik",AO.FacingDir.Top);
            AO.MouseWaitIcon(false);  
            AO.dialoguebox.startoverlay("Ammut","page2Start");  
            break;
        case GlobalVariablesHolder.BriberioState.LeaveBasteEND:
            break;
        case GlobalVariablesHolder.BriberioState.AfterEscape:
            SequenceController.Instance.StartSequence("DontDesturbAmmut");
            break;
        }
    }
}
