/*
 * Picks which tray-engine sequence starts on exit. trayEngineBeforeSH runs until the sandwich
 * puzzle flag is set, and trayEngineAfterSH runs after that. The coroutine itself only waits one
 * frame.
 */
using UnityEngine;
using System.Collections;
using Boxit.Animation;

public class metalTrayEngineDecide : DefaultEventSequence {

    IEnumerator decide(){
        yield return null;
    }
    
    public override IEnumerator SequenceEnd(){
            yield return null;
    }

    public override void AfterExit(){
        if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle)){
        SequenceController.Instance.StartSequence("trayEngineBeforeSH");
        }else{
        SequenceController.Instance.StartSequence("trayEngineAfterSH");
        }
     }  
}
