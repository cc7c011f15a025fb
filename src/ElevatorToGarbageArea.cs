/*
 * Elevator ride into the garbage area. It opens both elevators, fades out and closes the bot-room
 * doors. On exit it loads the GarbageArea state, fades in and closes the garbage-room doors.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ElevatorToGarbageArea : DefaultEventSequence
{
    private IEnumerator togarbagearea()
    {
        StartCoroutine(GameObject.Find("ElevatorGarbageRoom").GetComponent<StationElevatorOpen>().OpenDoors());
        yield return StartCoroutine(GameObject.Find("ElevatorBotRoom").GetComponent<StationElevatorOpen>().OpenDoors());
        AO.Instance.FadeOut(2.0f);
        // Waits out the full 2-second fade before the bot-room doors start closing.
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(GameObject.Find("ElevatorBotRoom").GetComponent<StationElevatorOpen>().CloseDoors());
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    
    public override void AfterExit()
    {
        StartCoroutine(loadnewstate());
        StartCoroutine(GameObject.Find("ElevatorGarbageRoom").GetComponent<StationElevatorOpen>().CloseDoors());
    }
    
    private IEnumerator loadnewstate()
    {
        AO.MouseWaitIcon(true);
        // The flag is read before SetState, so the branch below uses its value from before the
        // state change. When the intro has not run, the wait icon stays on after this coroutine.
        bool alreadyranintro = false;
        
        if(ObjectstatesBasteOrbitingStation.Instance.garbageAreaIntroHasRun)
        {
            alreadyranintro = true;
        }
        
        SceneStatesController.Instance.SetState("GarbageArea");
        yield return new WaitForSeconds(1.0f);
        AO.Instance.FadeIn(2.0f);
        
        if(alreadyranintro)
        {
            AO.MouseWaitIcon(false);
        }
    }
    
}
