/*
 * Tips Houn3 over with a sound. After exit, it moves the game to the HounsMonsterAreaTopLevel
 * state and starts the AmmutOverPit sequence once state loading has finished.
 */
using System.Collections;
using UnityEngine;

public class PutDownBrownieWithIcing : DefaultEventSequence
{
    private IEnumerator fallover()
    {
        // Adds -90 degrees on z to the current rotation, so each run turns the object a further
        // quarter turn.
        GameObject.Find("Houn3").transform.eulerAngles += new Vector3(0f,0f,-90f);
        AO.PlayAudioClip("Audio/shortblip");
        yield return null;
    }
    private IEnumerator backonbriberio()
    {
        yield return null;
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    public override void AfterExit()
    {
        StartCoroutine(LoadNextPart());
    }
    private IEnumerator LoadNextPart()
    {
        // Bik is marked as no longer on Houn's ship before the state changes.
        ObjectstatesBriberio.Instance.bikOnHounsShip = false;
        AO.MouseWaitIcon(true);
        GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.HounsMonsterAreaTopLevel);
        AO.MouseWaitIcon(true);
        // Checks once per frame and starts AmmutOverPit only after
        // SceneStatesController.stateLoading turns false.
        while (SceneStatesController.stateLoading)
        {
            yield return null;
        }
        SequenceController.Instance.StartSequence("AmmutOverPit");
        AO.MouseWaitIcon(true);
    }
}
