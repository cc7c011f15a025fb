/*
 * Each frame rotates this object about its local z axis to match the facing string of a
 * CharacterWalkingAnimation, which is taken from the parent when none is assigned. Up gives 180,
 * down 0, left -90 and right 90, and any other string falls back to -90.
 */
using UnityEngine;
using System.Collections.Generic;

public class SyncLightDirectionWithFacingDir : MonoBehaviour {
	public CharacterWalkingAnimation charAni;
	Transform trans;
	public Transform secondaryTrans;
	public float secondaryTransXHorz = 300;
	public float secondaryTransXVert = 432;
	static Dictionary<string, int> btq;
	void Start () {
		if(charAni==null){
			charAni = transform.parent.GetComponent<CharacterWalkingAnimation>();
		}
		trans = transform;
	}
	
	void Update () {
		float yOff = -90;
		switch (charAni.currentFacing) {
		case "up":
			yOff = 180;
			break;
		case "down": 
			yOff=0;
			break;
		case "left":
			yOff=-90;
			break;
		case "right": 
			yOff = 90;
			break;
		}
		// Only z is driven; x and y are reset to zero every frame.
		trans.localEulerAngles = new Vector3(0,0,yOff);
	}
}
