/*
 * Walker that fires pairs of ProbeFire projectiles at a target, which Start sets to AO.player.
 * FireLaser picks its fire points from the movingdir reported by AngleToTarget and fires twice,
 * 0.3 s apart. SetDestroyed marks it destroyed. Clicking it with the blaster pointer starts the
 * player's blaster, provided the player is alive and Ammut has not been fired at.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WalkerAI : MonoBehaviour {

	GameObject laserprefab;
	Transform trans;

	Transform firePos1;
	Transform firePos2;
	Transform firePos3;
	Transform firePos4;

	bool _destroyed;
	GameObject target;

	public bool destroyed{get{return _destroyed;}}

	public void SetDestroyed(){
		_destroyed = true;
	}

	public void SetTarget(GameObject targ){
		target = targ;
	}

	void Start () {
		trans = transform;
		laserprefab = Resources.Load("PreFabs/UFOInternal/ProbeFire") as GameObject;

		firePos1 = trans.Find ("firePos1").transform;
		firePos2 = trans.Find ("firePos2").transform;
		firePos3 = trans.Find ("firePosLeft").transform;
		firePos4 = trans.Find ("firePosRight").transform;
		SetTarget(AO.player);

	}

	public IEnumerator FireLaser(){

		// Left and right fire both shots from the same side point, while up and down alternate
		// between firePos1 and firePos2; any other movingdir fires nothing.
		switch (GetComponent<AngleToTarget>().movingdir) {
		case "left":
				fire(firePos3.position);
				yield return new WaitForSeconds(.3f);
				fire(firePos3.position);
				break;
		case "right":
				fire(firePos4.position);
				yield return new WaitForSeconds(.3f);
				fire(firePos4.position);
				break;
		case "up":
				fire(firePos1.position);
				yield return new WaitForSeconds(.3f);
				fire(firePos2.position);
				break;
		case "down":
				fire(firePos1.position);
				yield return new WaitForSeconds(.3f);
				fire(firePos2.position);
				break;
		}
		
	}

	private void fire(Vector3 firePos){

		GameObject running;
		running = Instantiate(laserprefab, firePos, laserprefab.transform.rotation) as GameObject;
		ProbeFire laserObj = running.GetComponent<ProbeFire>();
		// Relies on target having been set, which Start does and SetTarget can change later.
		laserObj.FireProjectile (target);

	}

	void OnInputDown(){
		if (AO.cursor.currentPointer == "blaster" && !AO.player.GetComponent<HidingControl> ().playerDead && !ObjectstatesUFOInternal.Instance.firedAtAmmut) {
			AO.Instance.StartCoroutine (AO.player.GetComponent <AmmutFireBlaster> ().fire (this.gameObject, this.gameObject.tag));
		}
	}
	
	void DestroyFromBlaster(){
	}

}
