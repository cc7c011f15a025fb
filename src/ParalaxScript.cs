/*
 * Each frame shifts this object by the ParallaxMaster's per-frame x and z movement scaled by
 * speed. When none is assigned, it falls back to the main camera's ParallaxMaster.
 */
using UnityEngine;

public class ParalaxScript : MonoBehaviour{

	public ParallaxMaster paralaxMaster;

	public float speed = .5f;

	private Transform trans;
	
	void Start(){
		if(paralaxMaster == null){
			paralaxMaster = Camera.main.GetComponent<ParallaxMaster>();
		}
		trans = transform;
	}
	
	void Update(){
		float newZ = trans.position.x + paralaxMaster.speedX * speed;
		float newX = trans.position.z + paralaxMaster.speedZ * speed;
		trans.position = new Vector3(newZ, trans.position.y, newX);
	}
}
