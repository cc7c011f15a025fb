/*
 * Elevator ride out of the garbage area. It opens both elevators' doors, switches the scene state
 * to elevatorpuzzlearea, and closes both doors again on exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ElevatorFromGarbageArea : DefaultEventSequence
{
    private IEnumerator opendoors()
    {
        // Both door coroutines start together, but only the bot-room one is awaited, so this step
        // ends when those doors finish.
        StartCoroutine(GameObject.Find("ElevatorGarbageRoom").GetComponent<StationElevatorOpen>().OpenDoors());
        yield return StartCoroutine(GameObject.Find("ElevatorBotRoom").GetComponent<StationElevatorOpen>().OpenDoors());
    }
    
    private IEnumerator useelevator()
    {
        yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("elevatorpuzzlearea"));
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    
    public override void AfterExit()
    {
        StartCoroutine(GameObject.Find("ElevatorBotRoom").GetComponent<StationElevatorOpen>().CloseDoors());
        StartCoroutine(GameObject.Find("ElevatorGarbageRoom").GetComponent<StationElevatorOpen>().CloseDoors());
    }
}
