using UnityEngine;
using System.Collections;

public class TryPushOverCooler : DefaultEventSequence
{
	IEnumerator tryto(){
		yield return null;
		// Not awaited; wait below polls for Bik to stop instead.
		AO.Instance.AIWalkToPointNoYield(new Vector2(14183,-58));
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}

	public override void AfterExit ()
	{//Wait for Bik to move to his point
		StartCoroutine(wait());
	}

	IEnumerator wait(){
		AO.MouseWaitIcon(true); //Need active moving player for camera to zoom in
		yield return null;
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Bik"));
		// Success starts only if no other sequence took over and the worker has not yet discovered
		// the room.
		if(!SequenceController.Instance.sequenceRunning){
			if(!GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().discovered){
				SequenceController.Instance.StartSequence("SuccessPushOverCooler");
			}
		}
	}
}
