/*
 * Turns on gametronbuttons. If the player stands in the zone z < -174 and -493 < x < -304, the
 * player is first walked to (-457, -208) and faced right. After the toggle, the
 * Gametronscareraccoon event is set for playAll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameTronBegin : DefaultEventSequence 
{	


	#region Sequence (Main Logic)
	
	IEnumerator StartGameTron()
	{
		bool setScare = false;
		Vector3 pos = AO.player.transform.position;
		if (pos.z < -174f && pos.x > -493f && pos.x < -304f)
		{
			setScare = true;
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-457f, -208f)));
			AO.Instance.Face("Bik", AO.FacingDir.Right);
		}
		yield return StartCoroutine(gametronbuttons.Instance.ToggleOn());
		if (setScare == true)
		{
			GameTronEvents.Instance.SetCurrentEvent("playAll", "Gametronscareraccoon");
		}
		
		yield return null;
	}//start game tron
	#endregion
	
	#region After Exit
	public override void AfterExit()
	{

	}
	#endregion

}
