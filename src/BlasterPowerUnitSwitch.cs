/*
 * Lets Ammut blast one of the four power-unit controls, Controls1 to Controls4. Decide walks the
 * player to a fixed spot for the clicked control. FireatControl then shoots it, jams the matching
 * unit by number and hides the arm sprite after two seconds. Any other clicked object name does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BlasterPowerUnitSwitch : DefaultEventSequence {
	
	private static Dictionary<string, int> bug;
	
	IEnumerator Decide(){
		switch(InteractionDialogue.activeObject.name){
		case "Controls1":
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(764.6f, 2.0f, 1112.47f)));
			yield return StartCoroutine(FireatControl(1));
			break;
		case "Controls2":
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(896.6f, 2.0f, 1112.47f)));
			yield return StartCoroutine(FireatControl(2));
			break;
		case "Controls3":
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(904.6f, 2.0f, 1112.47f)));
			yield return StartCoroutine(FireatControl(3));
			break;
		case "Controls4":
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(948.6f, 2.0f, 1132.47f)));
			yield return StartCoroutine(FireatControl(4));
			break;
		}
		yield return null;
	}
	
	/// <summary>
	/// num is 1 to 4, matching the control name. The shot is awaited, so the unit jams only after
	/// the fire coroutine completes.
	/// </summary>
	IEnumerator FireatControl(int num){
		yield return AO.Instance.StartCoroutine(AO.player.GetComponent<AmmutFireBlaster>().fire(InteractionDialogue.activeObject,
			InteractionDialogue.activeObject.tag));
		
		GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherCsharp>().JamUnitFromLaserBlast(num);
		
		yield return new WaitForSeconds(2.0f);
		AO.TurnOffSprite("Ammut/ArmContainer/Arm");
	}
}
