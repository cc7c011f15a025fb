/*
 * While enabled, each world input moves the player toward the hit point at speed 25. The wait
 * cursor shows until that move coroutine finishes.
 */
using UnityEngine;
using System.Collections;

public class NoGravityMovement : MonoBehaviour
{
	void OnEnable()
	{
		testTouch.WorldInputDown += InputDown;
	}
	
	void OnDisable()
	{
		testTouch.WorldInputDown -= InputDown;
	}
	
	void InputDown(RaycastHit hit)
	{
		// Each input starts a new move coroutine without stopping any earlier one.
		StartCoroutine(moveToPoint(hit.point));
	}
	
	IEnumerator moveToPoint (Vector3 destination)
	{
		Transform playerTrans = AO.player.transform;
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(AO.Instance.MoveObjTowards(playerTrans, destination, 25));
		AO.MouseWaitIcon(false);
	}
}
