using UnityEngine;
using System.Collections;

//Walks its character to its target (the MouseTarget for the player, "<name>Target" for the others) whenever it is
//further than the stop distance, in a straight line on the ground plane (the pathfinder's path is the straight
//line). In follow mode the target is another character. The player walks at the PlayerWalkSpeed setting.
public class AIFollowNew : MonoBehaviour 
{
	public enum directions { up, down, left, right }
	
	public Transform target;
	public float speed = 70f;
	public bool sprint = false;
	public float sprintMultiplier = 2f;
	
	public float stopDistance = 3f;
	//used while walking up to an interactor's own position, so the character stops short of it
	public float longStopDistance = 40f;
	//how close a follower keeps to the character it follows
	public float followStopDistance = 40f;
	
	public bool moving = false;
	public bool isFollowing = false;
	public directions direction = directions.down;
	
	private float currentStopDistance;
	//after ForceStop the character stands until it is told to walk or its target moves
	private bool stopped = false;
	private Vector3 stoppedTargetPos;
	//the avoidance obstacle was moved off the grid by ForceMoveAvoid
	private bool avoidMoved = false;
	
	void Awake()
	{
		currentStopDistance = stopDistance;
	}
	
	void OnDisable()
	{
		moving = false;
	}
	
	void Update()
	{
		if (gameObject.tag == "Player")
		{
			speed = GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.PlayerWalkSpeed);
		}
		
		if (target == null)
		{
			moving = false;
			return;
		}
		
		if (stopped)
		{
			if (target.position == stoppedTargetPos)
			{
				moving = false;
				return;
			}
			stopped = false;
		}
		
		Vector3 pos = transform.position;
		Vector3 goal = new Vector3(target.position.x, pos.y, target.position.z);
		if (Vector3.Distance(pos, goal) <= currentStopDistance)
		{
			moving = false;
			return;
		}
		
		float step = speed * Time.deltaTime;
		if (sprint)
		{
			step = step * sprintMultiplier;
		}
		Vector3 newPos = Vector3.MoveTowards(pos, goal, step);
		SetDirection(newPos - pos);
		transform.position = newPos;
		moving = true;
	}
	
	void SetDirection(Vector3 move)
	{
		if (Mathf.Abs(move.x) >= Mathf.Abs(move.z))
		{
			if (move.x > 0)
			{
				direction = directions.right;
			}
			else if (move.x < 0)
			{
				direction = directions.left;
			}
		}
		else if (move.z > 0)
		{
			direction = directions.up;
		}
		else if (move.z < 0)
		{
			direction = directions.down;
		}
	}
	
	//walk to the target now (clears a ForceStop)
	public void StartAIMoving()
	{
		stopped = false;
	}
	
	public void ForceStop()
	{
		stopped = true;
		moving = false;
		if (target != null)
		{
			stoppedTargetPos = target.position;
		}
	}
	
	//follow the character with this name until EndFollowMode
	public void StartFollowMode(string followName)
	{
		target = GameObject.Find(followName).transform;
		isFollowing = true;
		currentStopDistance = followStopDistance;
		stopped = false;
	}
	
	//back to its own walk target, standing where it is
	public void EndFollowMode()
	{
		isFollowing = false;
		currentStopDistance = stopDistance;
		if (gameObject.tag == "Player")
		{
			target = GameObject.Find("MouseTarget").transform;
		}
		else
		{
			target = GameObject.Find(name + "Target").transform;
		}
		ForceStop();
	}
	
	public void SetLongStopDist()
	{
		currentStopDistance = longStopDistance;
	}
	
	public void SetRegStopDist()
	{
		currentStopDistance = stopDistance;
	}
	
	//moves the character's avoidance obstacle ("activeOvoidanceObject") off the pathfinding grid, so the grid is
	//free where the character stands
	public void ForceMoveAvoid()
	{
		Transform avoid = transform.Find("activeOvoidanceObject");
		if (avoid != null)
		{
			avoid.SendMessage("ManualUpdate", true);
			avoidMoved = true;
		}
	}
	
	//puts the avoidance obstacle back if ForceMoveAvoid moved it
	public void ForceMoveAvoidDone()
	{
		if (avoidMoved)
		{
			transform.Find("activeOvoidanceObject").SendMessage("ManualUpdate", false);
			avoidMoved = false;
		}
	}
}
