/*
 * Moves a progress marker vertically each physics step in proportion to the ship's progress
 * through the asteroid field.
 */
using UnityEngine;

public class MiniBriberioUpdate : MonoBehaviour 
{
	private ThirdPersonBriberioController briberio;
	private DetectionController detectCon;
	private float tempPos;
	
	private Transform trans;
	
	// Use this for initialization
	void Start () 
	{
	briberio = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
		trans = GetComponent<Transform>();
		detectCon = GameObject.Find("DetectionController").GetComponent<DetectionController>();
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		
		// Maps progress to a range from -51 to 49: at 0 of 7000 it is -51, at 3500 it is -1, and
		// at 7000 it is 49. It keeps rising past the end.
		tempPos = (briberio.distancetraveled/detectCon.asteroidFieldLength)*100 -51;
		trans.localPosition = new Vector3(trans.localPosition.x, tempPos, trans.localPosition.z);
	}
}
