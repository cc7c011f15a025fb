/*
 * Decides what talking to Gametron leads to, based on the Briberio story state, but only after the
 * sequence has exited.
 */
using UnityEngine;
using System.Collections;

public class bikSpeakGametron : DefaultEventSequence {

    IEnumerator decide(){
      
        yield return null;
    }

    public override IEnumerator SequenceEnd(){
        yield return null;
    }

    public override void AfterExit(){
        
       StartCoroutine( decideafterseq());
    }

     /// <summary>
     /// The BikBriberioGotoSET state opens the page2Start dialogue overlay, and each of the other
     /// three cases starts a follow-up sequence. For example, AfterEscape starts
     /// BikGametronRepairEscape. Any state not listed does nothing.
     /// </summary>
     IEnumerator decideafterseq(){
        switch (GlobalVariablesHolder.Instance.CurrentLateroursState){
            case GlobalVariablesHolder.BriberioState.BikBriberioGotoSET:
                AO.dialoguebox.startoverlay("Gametron","page2Start");
                break;
            case GlobalVariablesHolder.BriberioState.MeetingMercs:
                SequenceController.Instance.StartSequence("BikTalkGametronHijacking");
                break;
            case GlobalVariablesHolder.BriberioState.AfterEscape:
                SequenceController.Instance.StartSequence("BikGametronRepairEscape");
                break;
            case GlobalVariablesHolder.BriberioState.BikBeforeBrownieParty:
                SequenceController.Instance.StartSequence("BikGametronBeforeBrownieParty");
                break;
        }
        yield return null;

    }
}
