/*
 * On start, reparents this object under the scene object named guiCam.
 */
using UnityEngine;

public class attatchtoguiCam : MonoBehaviour 
{
	void Start () 
	{
		transform.parent = GameObject.Find ("guiCam").transform;
	}
}
