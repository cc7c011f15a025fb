/*
 * Holds a named camera with two target transforms, and snaps that camera's position and rotation
 * onto either one.
 */
using UnityEngine;

[System.Serializable]
public class CamState
{
	public Camera cam;
	public string name;
	public Transform start;
	public Transform end;
	
	public CamState()
	{
		
	}
	
	public void setStartpos()
	{
		// Start must be assigned, or this throws.
		cam.gameObject.transform.position = start.position;
		cam.gameObject.transform.rotation = start.rotation;
	}
	public void setEndpos()
	{
		cam.gameObject.transform.position = end.position;
		cam.gameObject.transform.rotation = end.rotation;
	}
}
