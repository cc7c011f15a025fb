/*
 * Starts the player walking without waiting, turns the player toward this object, sets the raccoon
 * trigger state to 6 and opens the "Hex" question on dialogue page 3.
 */
using UnityEngine;
using System.Collections;

public class RacconEntersCampSite : DefaultEventSequence {


	private IEnumerator racoonEntersCamp()
	{
		
		AO.MouseWaitIcon(true);
		AO.Instance.AIWalkToPointNoYield(new Vector3(660, 1, -119));	
		
		AO.player.GetComponent<AngleToTarget>().target = transform;
		
		Objectstates.Instance.raccooncampsitetrigger = 6;
		
		GameObject.Find("Micah").GetComponent<Interactor>().overrideMoveToPoint = true;
		
		AO.dialoguebox.page = 3;
		AO.dialoguebox.ActivateQuestion("Hex");
		
		
		yield return null;
		
		
		
	}




}
