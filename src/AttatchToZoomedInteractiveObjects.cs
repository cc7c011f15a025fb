/*
 * On start, reparents this object under the scene object named ZoomedViewObjects.
 */
using UnityEngine;

public class AttatchToZoomedInteractiveObjects : MonoBehaviour 
{
	void Start () 
	{
		transform.parent = GameObject.Find ("ZoomedViewObjects").transform;
	}
}
