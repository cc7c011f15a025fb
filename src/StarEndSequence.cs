/*
 * Begins the boss fight ending. The first time, the player walks to the boss computer and the
 * BikLooksBossComputer inner sequence plays. The game is then saved as BossFight, saving is
 * disabled and the music fades to the boss battle track.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarEndSequence : DefaultEventSequence
{

    private IEnumerator DecideIntro()
    {
        // EndSequenceTriggered is set true in changemusic. Once it is set, the walk and inner
        // sequence are skipped.
        if (!ObjectstatesSETCityTwo.Instance.EndSequenceTriggered)
        {
            yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(6431f, -84f)));
            AO.Instance.Face("Bik",AO.FacingDir.Right);
            yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("BikLooksBossComputer"));
        }
        else
        {
            yield return null;
        }

    }

    private IEnumerator changemusic()
    {
        ObjectstatesSETCityTwo.Instance.EndSequenceTriggered = true;
        // The flag is set before this save, so the saved state already includes it.
        yield return StartCoroutine(SaveSystemV1.Instance.continueSave("BossFight"));

        SaveSystemV1.Instance.SetAllowSaving(false);
        AO.Instance.FadeOutBackgroundMusic(2);
        yield return new WaitForSeconds(2);

        AO.Instance.ChangeBackgroundMusic("Music/BikBossBattle", 0, false);
        AO.Instance.FadeInBackgroundMusic(2, 1);
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
