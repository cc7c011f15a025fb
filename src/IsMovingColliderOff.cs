/*
 * Moves this object's grid obstacle and refreshes the pathfinding graph when called by message
 * name. MoveCollider shifts it to z=-50, waits 0.05 s, then tells the player to Resume.
 * MoveColliderStill returns it to the origin.
 */
using UnityEngine;
using System.Collections;

public class IsMovingColliderOff : MonoBehaviour {
	
	IEnumerator MoveCollider()
	{
		GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdate(true);
		yield return new WaitForSeconds(0.05f);
		AO.player.SendMessage("Resume");
	}
	
	void MoveColliderStill()
	{
		GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdate(false);
	}
}
