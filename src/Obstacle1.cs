/*
 * Chase hazard pushed by a constant force each physics step unless AttachedToBackground is set.
 */
using UnityEngine;

public class Obstacle1 : ChasingAI {


	public override void Setup () {

	}
	
	void FixedUpdate () 
	{
		if(AttachedToBackground == false){
			rigidbody.AddForce (-horizontalMoveSpeed,0,verticalMoveSpeed,ForceMode.Force);
		}
	}
}
