using UnityEngine;
using System.Collections;

/*

Script to control player patrol
Add Script to patrolling component ie TrigerBoxes

Ie Trigger box in middle would store this script on it.


*/

public class AdventureAIPatrolAdvanced : MonoBehaviour {

	[System.Serializable]
	public class PatrolPoint
	{
		public Vector2 point;
		public bool playInteractionAni;
		public bool FaceDirection;
		public float stayTime = 5f;
		public AO.FacingDir faceDir = AO.FacingDir.Bottom;
	}
	
	public bool StartMoving = true;
	public Transform AiCharacter;
	public PatrolPoint[] patrolPoints;
	
	public bool save = true;


	void OnEnable()
	{
		// When save is false, this patrol is left out of saving and loading.
		if(save)
		{
			SaveSystemV1.SaveEarly += Save;
			SaveSystemV1.LoadEarly += Restore;
		}
	}
	
	void OnDisable()
	{
		if(save)
		{
			SaveSystemV1.SaveEarly -= Save;
			SaveSystemV1.LoadEarly -= Restore;	
		}
	}

	IEnumerator Start () {
		// Waiting for scene state loading lets a restored StartMoving take effect before the first
		// walk.
		while(SceneStatesController.stateLoading)
			yield return null;
			
		if(StartMoving)
		{
			StartPatrolling();
		}
	}
	
	public void StartPatrolling()
	{
		// Does nothing while StartMoving is false. Use StartPatrolling(true) to restart a stopped
		// patrol.
		if(!StartMoving)
			return;
		
		StartMoving = true;
		// Started by name so that StopCoroutine("Move") in StopMoving can end it.
		StartCoroutine("Move");
	}
	
	public void StartPatrolling(bool start)
	{
		StartMoving = start;
		StartPatrolling();
	}
	
	public void StopMoving()
	{
		StartMoving = false;
		StopCoroutine("Move");
	}
	
	IEnumerator Move()
	{
		yield return null;
		// Visits points in order and wraps to the first. The flag is checked only between full
		// passes.
		while(StartMoving)
		{
			foreach(PatrolPoint point in patrolPoints)
			{
				// Move to the next point. 			
				yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(point.point.x, 2, point.point.y), AiCharacter.name));	
				yield return null;
				
				if(point.FaceDirection)
					AO.Instance.Face(AiCharacter.name, point.faceDir);
				
				// safety net, if we have a pisition the walk script doesn't, id didn't wait, etc we can wait one for good measures.
				yield return null;
				
				if(point.playInteractionAni)
					AO.Instance.PlayCharacterInteractionAniLooping(AiCharacter.name);					

				// stay some time
				yield return new WaitForSeconds(point.stayTime);
				
				
				// move to next point.
				if(point.playInteractionAni)
					AO.Instance.StopCharacterAnim(AiCharacter.gameObject);
			}
		}
	}
	
	
	#region "SAVE SYSTEM"
	void Save()
	{
		ES2.Save(StartMoving, SaveSystemV1.Instance.saveFile +  "?tag="+name+"StartMoving");
	}
	
	void Restore()
	{
		if(ES2.Exists(SaveSystemV1.Instance.saveFile +  "?tag="+name+"StartMoving"))
			StartMoving = ES2.Load<bool>(SaveSystemV1.Instance.saveFile +  "?tag="+name+"StartMoving");
		
		if(StartMoving)
		{
			StopCoroutine("Move");
			StartPatrolling();
		}
	}
	#endregion
}
