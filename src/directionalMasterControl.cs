/*
 * Moves objectToControl in world space while a direction is held, within the x and z limits, or
 * along y with no limit when zAsHorzAxis is false. pushButton sets moveDir and restarts Move, and
 * stopButtonPush runs StopMove after stopDelay to end both the coroutine and the pushed flag.
 * ChangeControlTarg swaps the controlled object, limits, delay and button sequences, then raises
 * NewControlTarget.
 */
using UnityEngine;
using System.Collections;


public class directionalMasterControl : MonoBehaviour {
	public delegate void NewControl();
	public static event NewControl NewControlTarget;
	
	public GameObject objectToControl;
	public float speed = 5;
	public float stopDelay = 1.0f;
	public float RightLimit;
	public float LeftLimit;
	public float TopLimit;
	public float BottomLimit;
	public Transform Magnet;
	public bool zAsHorzAxis = true;
	

	private bool buttonPushed = false;
	private Vector3 moveDir;

	
	public void ChangeControlTarg(GameObject objectToCon, float spd, float rtLimit, float lftLimit, float tpLimit, float botLimit, float stpDelay, string onCloseSeq, string pickUpSeq)
	{
		objectToControl = objectToCon;
		speed = spd;
		RightLimit = rtLimit;
		LeftLimit = lftLimit;
		TopLimit = tpLimit;
		BottomLimit = botLimit;
		stopDelay = stpDelay;
		transform.Find("close").GetComponent<LiftButton>().closeSequence = onCloseSeq;
		transform.Find("PickUp").GetComponent<LiftButton>().PickUpSeq = pickUpSeq;
		
		if(NewControlTarget != null)
			NewControlTarget();
		
		// Magnet is the controlled object's child named Magnet, or null when it has none.
		if(objectToCon.transform.Find("Magnet") != null)
		{
			Magnet = objectToCon.transform.Find("Magnet");
		}
		else
		{
			Magnet = null;	
		}
	}
	
	public void pushButton(string buttonName)
	{
		buttonPushed = true;
		bool startMove = true;
		switch(buttonName)
		{
			case "Up":
				
				if(zAsHorzAxis)
				{
					if(objectToControl.transform.position.z < TopLimit)
					{
						// The rate is 1 + speed units per second: with speed 5, the object moves 6
						// units per second.
						moveDir = new Vector3(0,0,1+speed);
					}
					else{
						startMove = false;
					}
				}
				else
				{
					moveDir = new Vector3(0,1+speed,0);
				}
				break;
			case "Down":
				
				if(zAsHorzAxis)
				{
					if(objectToControl.transform.position.z > BottomLimit)
					{
						moveDir = new Vector3(0,0,-1-speed);
					}
					else{
						startMove = false;
					}
				}
				else 
				{
					moveDir = new Vector3(0,-1-speed,0);
				}
				break;
			case "Right":
				if(objectToControl.transform.position.x < RightLimit)
				{
					moveDir = new Vector3(1+speed,0,0);
				}
				else{
					startMove = false;
				}
				break;
			case "Left":
				
				if(objectToControl.transform.position.x > LeftLimit)
				{
					moveDir = new Vector3(-1-speed,0,0);
				}
				else{
					startMove = false;
				}
				break;
		}
		
		if(startMove)
		{
			// Cancelling a pending stop and restarting Move means a new press within the stop
			// delay keeps movement going with no gap.
			CancelInvoke("StopMove");
			StopCoroutine("Move");
			StartCoroutine("Move");
		}
	}
	
	IEnumerator Move()
	{
		while(buttonPushed)
		{
			objectToControl.transform.Translate(moveDir * Time.deltaTime, Space.World);
		
			float xPos = objectToControl.transform.position.x;
			float zPos = objectToControl.transform.position.z;
			// Stops once a limit is passed in the direction of travel, detected by comparing
			// moveDir with the exact ±(1+speed) values, or when AO.waiting is set.
			if((xPos >= RightLimit && moveDir.x == 1+speed) || (xPos <= LeftLimit && moveDir.x == -1-speed) || (zPos >= TopLimit && moveDir.z == 1+speed) || (zPos <= BottomLimit && moveDir.z == -1-speed) || AO.waiting)
			{
				StopMove();
			}
 			yield return null;
		}
	}
	
	public void stopButtonPush()
	{
		// A short tap still moves for stopDelay seconds.
		Invoke("StopMove", stopDelay);
	}
	

	void StopMove()
	{
		// Stopping by name works because Move is always started by name.
		StopCoroutine("Move");
		buttonPushed = false;
		CancelInvoke ("StopMove");
	}
}
