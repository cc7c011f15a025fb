using UnityEngine;
using System.Collections;



/// <summary>
/// Counts pilot delays. Each run plays the success sound and adds one, and the exit that leaves the
/// count at exactly 5 ends the dialogue and starts SuccessDelayPilot.
/// </summary>
public class delayPilot : DefaultEventSequence {

    int delayCounter;
    
    IEnumerator delay(){
        yield return null;
        AO.PlaySuccessSound();
        delayCounter++;
    }
    
    public override IEnumerator SequenceEnd(){
        yield return null;
    }
    public override void AfterExit(){
        if(delayCounter == 5){
            AO.dialoguebox.ForceEnd();
            SequenceController.Instance.StartSequence("SuccessDelayPilot");;
        }
    }
     
}
