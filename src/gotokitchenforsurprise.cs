using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the dialogue overlay and fades out the music and the screen. After the sequence exits, it
/// sets the state to MeetingMercs and reloads the Briberio level.
/// </summary>
public class gotokitchenforsurprise : DefaultEventSequence {

   IEnumerator changestate(){
        yield return null;
        AO.dialoguebox.overlayEndInEvent();
        BackgroundMusic.Instance.FadeOutBackgroundMusic(3);
        AO.Instance.FadeOut(2);
        // The 4-second wait outlasts both the 2-second screen fade and the 3-second music fade.
        yield return new WaitForSeconds(4);
       
    }

      public override IEnumerator SequenceEnd(){
        yield return null;
    }

    public override void AfterExit(){
        AO.MouseWaitIcon(true);
        GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.MeetingMercs);
        AO.LoadNewLevel("Briberio");
    }
}
