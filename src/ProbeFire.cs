/*
 * Homing projectile: FireProjectile sets the target and starts movement, after which each frame
 * moves it up to speed units toward the target, offset in z by zAdust. Hitting the target spawns
 * explosion and smoke, plays a hit sound, sends DestroyFromBlaster to the hit object and removes
 * the projectile. A projectile that never hits removes itself three seconds after being enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProbeFire : MonoBehaviour {

	public Transform target;
	Transform trans;

	Vector3 targetPosition;
	public float speed = 3f;

	public GameObject explosionParticle;
	public GameObject smokeParticle;


	float zAdust = 30;
	public bool hitObstacle;
	public bool moving;
	public string projectileFireSound = "UFO/audio/probeFire";
	public string projectileHitSound = "MultiLevel/audio/HitPanel";

	void OnEnable(){
		trans = transform;
		StartCoroutine (coundown ());
	}

	void Update () {
		if(moving){
			// The target position is re-read each frame, so the projectile follows a moving
			// target, and MoveTowards stops exactly at the offset point without overshooting.
			targetPosition = new Vector3 (target.position.x, target.position.y, target.position.z + zAdust);
			trans.position = Vector3.MoveTowards (trans.position, targetPosition, speed);	
		}

	}

	IEnumerator coundown() {
		int i = 3;	
		while (i > 0) {
			yield return new WaitForSeconds(1);
			i -= 1;
		}
		Destroy (gameObject);
	}

	public void FireProjectile(GameObject targ){
		target = targ.transform;

		// Targets that carry CharacterAISettings are aimed 30 units further along z; all others
		// are aimed at their own position.
		if(target.GetComponent<CharacterAISettings> () == null){
			zAdust = 0;
		}else{
			zAdust = 30;
		}

		PlayFiredSound ();
		moving = true;

	}

	private void PlayFiredSound (){
		AudioClip sound = Resources.Load (projectileFireSound) as AudioClip;
		AudioSource.PlayClipAtPoint (sound, trans.position, 0.08f);
	}

	private void HitSound (){
		AudioClip sound = Resources.Load (projectileHitSound) as AudioClip;
		AudioSource.PlayClipAtPoint (sound, trans.position, 0.08f);
	}

	void OnTriggerEnter(Collider obj){
		// target must already be set by FireProjectile; the message goes only to the chosen
		// target, never to other colliders.
		if(obj.gameObject == target.gameObject){
			Instantiate(explosionParticle, trans.position, explosionParticle.transform.rotation);
			Instantiate(smokeParticle, trans.position, smokeParticle.transform.rotation);
			HitSound();
			obj.SendMessage("DestroyFromBlaster", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}

	}

	
}
