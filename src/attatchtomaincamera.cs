/*
 * On start, reparents this object under the scene object named Main Camera.
 */
using UnityEngine;

public class attatchtomaincamera : MonoBehaviour 
{
	
	
	
	void Start () 
	{
		transform.parent = GameObject.Find ("Main Camera").transform;
	}
}
