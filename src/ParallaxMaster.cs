/*
 * Measures how far this object moved in x and z since the previous frame. It exposes those
 * distances as speedX and speedZ for parallax layers to read.
 */
using UnityEngine;

public class ParallaxMaster : MonoBehaviour{
	
	private float _speedX;
	public float speedX{get{return _speedX;}}
	
	private float _speedZ;
	public float speedZ{get{return _speedZ;}}
	
	private Transform trans;
	
	private float previousPosX;
	private float previousPosZ;
	
	void Start(){
		trans = transform;
		previousPosX = trans.position.x;
		previousPosZ = trans.position.z;
	}

	void LateUpdate(){
		//Position
		_speedX = trans.position.x - previousPosX;
		_speedZ = trans.position.z - previousPosZ;
		
		previousPosX = trans.position.x;
		previousPosZ = trans.position.z;
	}
}
