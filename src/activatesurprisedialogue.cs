/*
 * Does nothing during the sequence. On exit, it starts gotokitchenforsurprise if Tatenen was
 * already talked to before the brownie.
 */
using UnityEngine;
using System.Collections;

public class activatesurprisedialogue : DefaultEventSequence {

    IEnumerator check(){
      
       yield return null;
    }
    public override void AfterExit(){
      if(ObjectstatesBriberio.Instance.talkedToTatenenAlreadyBikBeforeBrownie){
            SequenceController.Instance.StartSequence("gotokitchenforsurprise");
        }
        }
}
