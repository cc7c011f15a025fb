/*
 * Makes Tatenen wander the engine room. A coroutine walks him to the next of six waypoints in
 * turn, then rests five seconds. It holds still while a dialogue runs or pause is set. EndMilling
 * stops the loop and puts him back at his start position.
 */
using UnityEngine;
using System.Collections;

public class Tatenen_MilllingAboutInEngineRoom : MonoBehaviour {
	
	public bool pause;
	
	private bool milling;
	
	private int Dest; //keeps track of where to walk to
	
	public void StartMilling() {
		
		StartCoroutine("millingAbout");
		
	}
	
	public void EndMilling() {
		
		StopCoroutine("millingAbout");
		milling = false;
		// The start shares x with waypoints 0 and 2 but is 20 units further along z.
		transform.position = new Vector3(684.4f, 2f, -531.9f);
		
	}
	
	
	IEnumerator millingAbout() {
		
		milling = true;
		while (milling) {
			// When blocked, the loop checks again on the next frame.
			if (!AO.dialoguebox.inDialogue && !pause) {
				
				yield return StartCoroutine(AO.Instance.NPCWalkToPoint(chooseDirection(),"Tatenen")); //walks to destination point
				yield return new WaitForSeconds(5.0f);
				
			}
			
			yield return null;
			
		}
		
	}
	
	/// <summary>
	/// Returns the waypoint for Dest and advances it, wrapping from 5 back to 0; for example, Dest
	/// 5 returns (700.4, 2, -500.9) and resets Dest to 0.
	/// </summary>
	Vector3 chooseDirection() {
		
		
		Vector3 toWalkTo;
		
		switch (Dest) {
		
		case 0:
		toWalkTo = new Vector3(684.4f, 2f, -551.9f);
			break;
		case 1:
		toWalkTo = new Vector3(700.4f, 2f, -500.9f);
			break;
		case 2:
		toWalkTo = new Vector3(684.4f, 2f, -551.9f);
			break;
		case 3:
		toWalkTo = new Vector3(604.4f, 2f, -500.9f);
			break;
		case 4:
		toWalkTo = new Vector3(624.4f, 2f, -551.9f);
			break;
		case 5:
		toWalkTo = new Vector3(700.4f, 2f, -500.9f);
			break;
		default:
		toWalkTo = new Vector3(684.4f, 2f, -551.9f);
			break;
		
		
		}
		
		Dest++;
		
		if (Dest > 5) {
			
			Dest = 0;
			
		}
		
		
		return toWalkTo;
		
	}
	
	
}
