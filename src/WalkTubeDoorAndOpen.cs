/*
 * Switches the Briberio state to the inside-tube stage and, once the sequence has exited, turns
 * saving back on.
 */
using UnityEngine;
using System.Collections;

public class WalkTubeDoorAndOpen : DefaultEventSequence {

  IEnumerator  switchstate(){
       GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.HounsMonsterAreaInsideTube);
       yield return null;
    }
 
     public override IEnumerator SequenceEnd(){
        yield return null;
     }

     public override void AfterExit(){
        SaveSystemV1.Instance.SetAllowSaving(true);
     }
}
