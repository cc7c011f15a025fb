/*
 * Picks which tray-stove sequence starts on exit. trayStoveBeforeSH runs until the sandwich puzzle
 * flag is set, and trayStoveAfterSH runs after that. The coroutine only waits one frame.
 */
using UnityEngine;
using System.Collections;

public class metalTrayStoveDecide : DefaultEventSequence {

    IEnumerator decide(){
       yield  return null;
    }

    public override IEnumerator SequenceEnd(){
        yield return null;
    }

    public override void AfterExit(){
        if(!GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle)){
        SequenceController.Instance.StartSequence("trayStoveBeforeSH");
        }else{
        SequenceController.Instance.StartSequence("trayStoveAfterSH");
        }
     }
}
