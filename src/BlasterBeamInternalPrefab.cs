/*
 * Works as the inner sprite of a fired laser. Timer destroys the whole beam after time seconds if
 * nothing was hit, and Grow stretches it. A trigger hit on a matching object spawns explosion and
 * smoke, sends the object DestroyFromBlaster and destroys the beam.
 */
using UnityEngine;
using System.Collections;

public class BlasterBeamInternalPrefab : MonoBehaviour {
	
	public Transform target;
	private Transform trans;
	public float speed = 2f;
	public bool growing=true;
	public string targetName;
	public string targTag;
	public GameObject explosionParticle;
	public GameObject smokeParticle;
	private int time = 3;  					// the amount of seconds before the object is destroyed without shooting anything
	
	void Start () {
		trans = GetComponent<Transform>();
		StartCoroutine(Timer());
	}
	private IEnumerator Timer(){
		int i=0;
		for(i=0;i<time;i++){
			yield return new WaitForSeconds(1.0f);
		}
		Destroy(trans.parent.gameObject);
	}
	
	public IEnumerator Grow () {
		PlayFired();
		
		SpriteTranslator spriteScale=GetComponent<SpriteTranslator>();
			
		// Adds 4 per step and stops at the first width of 30 or more, so from 0 it reaches 32
		// after eight steps.
		while (growing && spriteScale.scale.x < 30) {
			
			spriteScale.scale = spriteScale.scale + new Vector2(4, 0);
			yield return new WaitForSeconds(0.0001f);
		}
	}
	
	// Play blaster sound
	private void PlayFired(){
		AO.PlayAudioClip ("MultiLevel/audio/HandBlaster2", 0.1f);
	}
	
	private void HitSound(){
		AO.PlayAudioClip ("MultiLevel/audio/HitPanel", 0.35f);
	}
	
	public void SetTargetName(string name){
		targetName=name;
	}
	void OnTriggerEnter(Collider obj) {
		// A hit counts when the object carries targTag, unless that tag is Untagged, or when its
		// name equals targetName.
		if((obj.gameObject.tag==targTag&&targTag!="Untagged") || obj.name==targetName) {
			HitSound();
			
			//Kill the target
			Vector3 explodeLocation = new Vector3(obj.transform.position.x, trans.position.y, trans.position.z);
			
			Instantiate(explosionParticle, explodeLocation, explosionParticle.transform.rotation);
			Instantiate(smokeParticle, explodeLocation, smokeParticle.transform.rotation);
			
			// DontRequireReceiver lets objects that have no DestroyFromBlaster method be hit
			// without an error.
			obj.SendMessage("DestroyFromBlaster", SendMessageOptions.DontRequireReceiver);
			
			Destroy(trans.parent.gameObject);
		}
	}
}
