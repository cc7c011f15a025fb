/*
 * Drives a stun beam that is the child of a ProbestunBeamPreFab. Grow plays an alert sound. The
 * beam ends when it touches the object named by SetTargetName, or when a three-second timer runs
 * out. Shrink acts only once: it stops the parent's rigidbody, flips the beam and destroys the
 * parent object.
 */
using UnityEngine;
using System.Collections;

public class ProbeStunBeamBeamInternalPrefab : MonoBehaviour {

	Transform target;
	string targetName;
	SpriteTranslator sp;
	ProbestunBeamPreFab parentBlasterBeam;
	/// <summary>
	/// Guards Shrink so that the timer and a trigger hit cannot both run it.
	/// </summary>
	bool triggered = false;
	int time = 3;


	void Start () {
		sp = GetComponent<SpriteTranslator>();
		parentBlasterBeam = transform.parent.gameObject.GetComponent<ProbestunBeamPreFab>();
		StartCoroutine(Timer());
	}

	IEnumerator Timer(){
		int i = 0;
		for(i = 0; i < time; i++){

			yield return new WaitForSeconds(1);
		}

		Shrink();

	}

	public void Grow(){
		PlayFired();
	}

	void Shrink(){
		Transform trans = transform;
		if(!triggered){
			triggered = true;
			parentBlasterBeam.Stop();
			trans.localPosition += new Vector3(0.0f, 0.0f, sp.scale.x * 2f);
			trans.Rotate(new Vector3(0.0f, 180.0f, 0.0f));
			Destroy (trans.parent.gameObject);
		}
	}

	void PlayFired(){
		AudioClip shield = Resources.Load("Sounds/redalert1") as AudioClip;
		AudioSource.PlayClipAtPoint(shield, transform.position, .05f);
	}

	public void SetTargetName(string name){
		targetName = name;
	}

	void OnTriggerEnter( Collider obj ){
		// targetName stays null until SetTargetName is called and never matches an object name, so
		// until then only the timer can end the beam.
		if(obj.gameObject.name == targetName){
			Shrink();
		}
	}

}
