/*
 * Moves an NPC around a loop of patrol points from a trigger volume. Each move walks the character
 * named by AiCharacter to the next point. When that character enters or stays in this trigger, the
 * following move is scheduled after delayTime. StartMoving gates every new move and is saved and
 * restored through the SaveSystemV1 early events.
 */
using UnityEngine;

/*

Script to control player patrol
Add Script to patrolling component ie TrigerBoxes

Ie Trigger box in middle would store this script on it.


*/

public class AdventureAIPatrol : MonoBehaviour {


	public bool StartMoving = true;
	public Transform AiCharacter;
	public Vector3[] patrolPoints;
	public float delayTime;

	int currentPoint = 0;
	
	void OnEnable()
	{
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
	}
	
	void OnDisable()
	{
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;	
	}


	void Start () {
		if(StartMoving)
		{
			MoveToNextPoint();
		}
	}
	
	public void StartPatrolling()
	{
		StartMoving = true;
		MoveToNextPoint();
	}
	
	public void StopMoving()
	{
		StartMoving = false;
		if(IsInvoking("MoveToNextPoint"))
			CancelInvoke("MoveToNextPoint");
	}

	/// <summary>
	/// The index wraps at the end. With 3 points, currentPoint goes 0, 1, 2, then back to 0.
	/// Because currentPoint starts at 0, the first move targets index 1. patrolPoints needs at
	/// least one entry.
	/// </summary>
	void MoveToNextPoint()
	{
		// move to next point.
		int index = (currentPoint == patrolPoints.Length-1)? 0:currentPoint+1;
		currentPoint = index;
		AO.Instance.NPCWalkToPointNoYield(patrolPoints[index], AiCharacter.name);	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform == AiCharacter  && StartMoving)
		{
			Invoke("MoveToNextPoint", delayTime);
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		// Schedules a move only when none is pending, so staying in the trigger does not stack
		// Invokes.
		if(col.transform == AiCharacter  && StartMoving && !IsInvoking("MoveToNextPoint"))
		{
			Invoke("MoveToNextPoint", delayTime);
		}
	}
	
	
	#region "SAVE SYSTEM"
	void Save()
	{
		ES2.Save(StartMoving, SaveSystemV1.Instance.saveFile +  "?tag="+name+"StartMoving");
	}
	
	void Restore()
	{
		// If no saved key exists, the current StartMoving is kept. The patrol then resumes if it
		// is set.
		if(ES2.Exists(SaveSystemV1.Instance.saveFile +  "?tag="+name+"StartMoving"))
			StartMoving = ES2.Load<bool>(SaveSystemV1.Instance.saveFile +  "?tag="+name+"StartMoving");
		
		if(StartMoving)
		{
			MoveToNextPoint();
		}
	}
	#endregion
}
