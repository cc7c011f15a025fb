/*
 * Event sequence in which a thug draws a gun and fires a blaster at the player and Ammut falls
 * over to the left; once the sequence has exited, the scene state moves on to TalandrasTurn.
 */
using UnityEngine;
using System.Collections;

public class AmmutGetsCaptured : DefaultEventSequence {
	
	
	
	/// <summary>
	/// Sets the gun sprite and turns both thugs to face left, waits a frame, sets the gun sprite
	/// again, then aims SetThug2's blaster at the player and fires it.
	/// </summary>
	IEnumerator thugfire () {
		
		AO.ChangeSprite(GameObject.Find("SetThug2"),"SetThug-SideGUN");
		AO.Instance.Face("SetThug2",AO.FacingDir.Left);
		AO.Instance.Face("SetThug",AO.FacingDir.Left);
		
		yield return null;
		
		AO.ChangeSprite(GameObject.Find("SetThug2"),"SetThug-SideGUN");
		
		FireBlasterTimer thugBlaster = GameObject.Find("SetThug2").GetComponent<FireBlasterTimer>();
		thugBlaster.SetTarget(AO.player);
		thugBlaster.FireLaser();
		
		yield return null;
	}
	
	IEnumerator ammutfallover() {
		
		AO.CharacterFallOver("Ammut", AO.fallDirection.left);
		
		yield return null;
		
	}
	
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
		
		
	}
	
	/// <summary>
	/// The state change happens after exit, not in SequenceEnd.
	/// </summary>
	public override void AfterExit () {
		
		SceneStatesController.Instance.SetState("TalandrasTurn");
		
	}
	
}
