using UnityEngine;
using System.Collections;

//Works out which way ("left", "right", "up", "down") its character faces from the angle to its target on the
//ground plane (x right, z up). A character that does not move itself (doesNotMove) only reports the direction;
//otherwise it is also turned about y to point at the target.
public class AngleToTarget : MonoBehaviour 
{
	public GameObject character;
	public Transform target;
	public bool doesNotMove = false;
	public string movingdir = "down";
	
	public void NewTarget(Transform newTarget)
	{
		target = newTarget;
		Update();
	}
	
	//public: AO calls it to apply a new target at once
	public void Update()
	{
		if (character == null)
		{
			character = gameObject;
		}
		if (target == null)
		{
			return;
		}
		
		Transform charTrans = character.transform;
		float angle = Mathf.Atan2(target.position.z - charTrans.position.z, target.position.x - charTrans.position.x) * Mathf.Rad2Deg;
		
		if (angle > -45f && angle <= 45f)
		{
			movingdir = "right";
		}
		else if (angle > 45f && angle <= 135f)
		{
			movingdir = "up";
		}
		else if (angle > -135f && angle <= -45f)
		{
			movingdir = "down";
		}
		else
		{
			movingdir = "left";
		}
		
		if (!doesNotMove)
		{
			// y 0 points along +z (up), y 90 along +x (right)
			charTrans.eulerAngles = new Vector3(charTrans.eulerAngles.x, 90f - angle, charTrans.eulerAngles.z);
		}
	}
}
