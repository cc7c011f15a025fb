/*
 * Vents the oxygen from the upper level, with the result depending on the Briberio story state. In
 * the Default state the spray sound plays, and if Tatenen's z position is above -301 the game
 * autosaves, life support turns off and he dies. In MeetingMercsPart2, life support turns off and
 * the two Houn guards walk in and fall one after the other. Other states play VentOxygenNegative.
 * AfterExit uses the flags set along the way to open the death menu or start DefeatedBothHouns.
 */
using UnityEngine;
using System.Collections;

public class VentOxyUpper : DefaultEventSequence {

    IEnumerator Decide(){
        switch (GlobalVariablesHolder.Instance.CurrentLateroursState){
          case GlobalVariablesHolder.BriberioState.Default :
              yield return  StartCoroutine(DefaultState());
                break;
            case GlobalVariablesHolder.BriberioState.MeetingMercsPart2:
              yield return StartCoroutine(MeetingMercsPart2());
                break;
            default:
                yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("VentOxygenNegative"));
                break;
        }
    }

    /// <summary>
    /// DefaultState is the only branch that sets deathmenu, and MeetingMercsPart2 is the only
    /// branch that sets defeatedHouns, so a single run of Decide leads to at most one AfterExit
    /// action.
    /// </summary>
    bool deathmenu ;
    bool defeatedHouns ;

    IEnumerator DefaultState(){
        yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/BugSpray",1));
        Transform Tatenen = GameObject.Find("Tatenen").transform;
        // This is the opposite test to VentOxyLowerLev. Here z = -290 kills Tatenen and z = -320
        // does not. The autosave and life support shutdown happen only inside this branch, while
        // the lower-level version always does them.
        if(Tatenen.position.z > -301){
          SaveSystemV1.Instance.AutoSaveNoYield("BriberioFire");
          yield return StartCoroutine(GameObject.Find("LifeSupportZoomed").GetComponent<LifeSupportController>().TurnOff());  
          AO.MouseWaitIcon(true);
          yield return StartCoroutine(AO.Instance.MoveTwoDCameraToObj(Tatenen,310));
          AO.MouseWaitIcon(true);
          iTween.RotateTo( Tatenen.gameObject, iTween.Hash("rotation", new Vector3(90,90,0), "time", 0.1f, "easeType", "linear"));
          AO.PlayAudioClip("Sounds/shortblip");
          yield return new WaitForSeconds(0.1f);
          deathmenu = true;
        }
        // The Tatenen death sequence plays here, before AfterExit opens the death menu.
        if(deathmenu){
        yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("VentOxyTatenenDies"));

        }
        yield return null;
    }

    IEnumerator MeetingMercsPart2(){
      yield return StartCoroutine(GameObject.Find("LifeSupportZoomed").GetComponent<LifeSupportController>().TurnOff());  
      AO.MouseWaitIcon(true);
      // The camera pan is not awaited, so it runs during the spray sound.
      StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(-10,48),2));
      yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/BugSpray",1));
      yield return new WaitForSeconds(1);
      // Houn's walk is not awaited but Houn2's is, so the next steps start when Houn2 arrives,
      // whether or not Houn has.
      AO.Instance.NPCWalkToPointNoYield(new Vector3(-6,2,-46),"Houn");
      yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(-10.9f,2,48),"Houn2"));
      yield return new WaitForSeconds(1);
     iTween.RotateTo( GameObject.Find("Houn"), iTween.Hash("rotation", new Vector3(90,90,0), "time", 0.1f, "easeType", "linear"));
      AO.PlayAudioClip("Sounds/shortblip");
          yield return new WaitForSeconds(1f);
     iTween.RotateTo( GameObject.Find("Houn2"), iTween.Hash("rotation", new Vector3(90,90,0), "time", 0.1f, "easeType", "linear"));
      AO.PlayAudioClip("Sounds/shortblip");
      defeatedHouns = true;
    }
    public override IEnumerator SequenceEnd(){
        yield return null;
    }
     public override void AfterExit(){
        if(deathmenu){
            MainMenuEx2d.Instance.deathMenu();
        }
        if(defeatedHouns){
            SequenceController.Instance.StartSequence("DefeatedBothHouns");
        }
     }
}
