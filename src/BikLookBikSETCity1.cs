/*
 * Dispatcher sequence that, after it exits, starts a BikLookBik_ sequence named after the camera's
 * active area. In ThugRoom and LaserRoom, the name is refined by positions.
 */
using UnityEngine;
using System.Collections;

public class BikLookBikSETCity1 : DefaultEventSequence {
	
	
	IEnumerator decide () {		
		
		yield return null;
		
		
	}
	
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	
		
	}
	
	
	public override void AfterExit () {
		
		
		string player = GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>()._activeArea;
		
		
		// In ThugRoom, a player past x 16785 gives Elevator; otherwise a Thug past x 12635 gives
		// ThugRoomWithThug. For example, a player at x 17000 starts BikLookBik_Elevator.
		if (player == "ThugRoom") {
			
			if (AO.player.transform.position.x > 16785) {
				
				player="Elevator";
				
			}
			
			else if (GameObject.Find("Thug").transform.position.x > 12635) {
				
				player="ThugRoomWithThug";
				
			}
			
			SequenceController.Instance.StartSequence("BikLookBik_"+player);
			
		}
		
		else if (player == "LaserRoom") { 
			
			if (AO.player.transform.position.x > 16785) {
				
				player="Elevator";
			}
			SequenceController.Instance.StartSequence("BikLookBik_"+player);
			
			
			
		}
		else {
		
		SequenceController.Instance.StartSequence("BikLookBik_"+player);
		}
		
	}
	
}
