/*
 * On exit, stops the second background music track and sets the EnterOffice scene state to
 * EntryOffice. The coroutine and SequenceEnd only yield one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StinkGasInvent : DefaultEventSequence
{

    private IEnumerator setstateinside()
    {
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        BackgroundMusic.Instance.StopBackgroundMusicTwo();
        SceneStatesController.Instance.SetState("EnterOffice", "EntryOffice");
    }
}
