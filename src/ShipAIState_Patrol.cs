/*
 * Patrols patrolPoints in a loop. Entering sets half speed and targets the current point, DoState
 * starts the Patrol coroutine, and ExitState clears the flag and stops all coroutines. Reaching
 * within 200 units of a point advances the index, wrapping to 0, and drops to quarter speed until
 * the turn finishes.
 */
using UnityEngine;
using System.Collections;

public class ShipAIState_Patrol : ShipAIClassParent
{
	public Transform[] patrolPoints;
	private int currentPatrolPoint;
	
	private bool patrolling;

	public override void EnterState ()
	{
		shipAICon.Thrust(ShipAIController.ShipSpeed.HalfSpeed);
		// An empty patrolPoints array makes this index fail.
		shipAICon.SetTarget(patrolPoints[currentPatrolPoint]);
	}
	
	public override void DoState ()
	{
		patrolling = true;
		StartCoroutine("Patrol");
	}
	
	public override void ExitState ()
	{
		patrolling = false;
		StopAllCoroutines();
	}

	private IEnumerator Patrol ()
	{
		while (patrolling)
		{
			if (shipAICon.WithinDistanceToTargetRadius(200))
			{
				currentPatrolPoint += 1;
				
				if (currentPatrolPoint >= patrolPoints.Length)
				{
					currentPatrolPoint = 0;
				}
				
				shipAICon.SetTarget(patrolPoints[currentPatrolPoint]);
				// A new slowdown coroutine starts on each arrival; ExitState stops them all.
				StartCoroutine(SlowDownDuringRotate());
				
			}

			shipAICon.RotateToTarget();

			yield return new WaitForSeconds(0.01f);
		}
	}

	private IEnumerator SlowDownDuringRotate ()
	{
		shipAICon.Thrust(ShipAIController.ShipSpeed.QuarterSpeed);

		// Wait one frame so RotateToTarget has run for the new point before rotating is read.
		yield return null;

		while (shipAICon.rotating)
		{
			yield return null;
		}

		shipAICon.Thrust(ShipAIController.ShipSpeed.HalfSpeed);

	}

}
