/*
 * Chase enemy that fires on a repeating timer and bounces along z between bottomLimit and
 * topLimit. It flips the sign of its vertical force each time it passes a limit.
 */
using UnityEngine;

public class SalesBotAI : ChasingAI {
	
	Transform trans;

	public float topLimit;
	public float bottomLimit;

	bool movingDown;
	bool movingUp = true;

	public override void Setup () {
		// The fire interval is chosen once, between fireRate and twice fireRate, e.g. 1 to 2 s for
		// fireRate 1.
		InvokeRepeating ("Fire",fireStartDelay,Random.Range(fireRate,fireRate*2));
		trans = transform;
	}

	void FixedUpdate () {
		CheckHorzMovement();
		rigidbody.AddForce (-horizontalMoveSpeed,0,verticalMoveSpeed,ForceMode.Force);
	}

	void CheckHorzMovement(){
		if(trans.position.z > topLimit && movingDown == false){
			verticalMoveSpeed = -verticalMoveSpeed;
			movingDown = true;
			movingUp = false;
		}

		if(trans.position.z < bottomLimit && movingUp == false){
			verticalMoveSpeed = Mathf.Abs (verticalMoveSpeed);
			movingDown = false;
			movingUp = true;
		}
	}

	void Fire(){
		fireCon.Fire ();
	}

}
