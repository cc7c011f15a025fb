/*
 * Works as the inner sprite of a BlasterBeam. Grow plays the blaster sound and stretches the
 * sprite. Once fired, touching an object named like target makes it Shrink and destroy the whole
 * beam, while touching AirlockPAD starts that pad's hit effects.
 */
using UnityEngine;
using System.Collections;

public class BlasterBeamInternal : MonoBehaviour {
	
	public Transform target;
	private Transform trans;
	public float speed = 2f;
	private SpriteTranslator sp;
	public bool fired=false;
	public bool triggered=false;
	public bool growing=true;
	public bool shrinking = true;

void Start () {
		sp = GetComponent<SpriteTranslator>();
		trans = transform;
	}
	
	public IEnumerator Grow () {
		fired=true;
		PlayFired();
		
		// Adds 3 per step until the width reaches 30 or Shrink clears growing, so from 0 it takes
		// ten steps. The tiny wait gives about one step per frame.
		while (growing&& sp.scale.x < 30) {
			sp.scale = sp.scale + new Vector2(3, 0);
			yield return new WaitForSeconds(0.0001f);
		}
	}
	
	public IEnumerator Shrink(){
		// Because triggered is set, any later hit is ignored. Growth and the parent's movement
		// stop before the flipped sprite shrinks back.
		if(!triggered){
			growing=false;
			trans.parent.GetComponent<BlasterBeam>().moving=false;
			triggered=true;
			trans.localPosition=trans.localPosition+ new Vector3(0f,0f,60);
			trans.Rotate(new Vector3(0,180f,0));
			while (shrinking && sp.scale.x>0) {
				sp.scale = sp.scale- new Vector2(3, 0);	
				yield return new WaitForSeconds(0.0001f);
			}
			Destroy(trans.parent.gameObject);
		}
	}
	
	// Play blaster sound
	private void PlayFired(){
		SoundEffects.PlayAudioClip ("MultiLevel/audio/HandBlaster2", 0.5f);
		
	}
	
	void OnTriggerEnter(Collider obj) {
		if(fired){
			if(obj.gameObject.name == target.gameObject.name) {
				StartCoroutine(Shrink());
			}
			if(obj.gameObject.name=="AirlockPAD"){
				HitPAD(obj);
			}
		}
	}
	
	private void HitPAD(Collider obj){
		SoundEffects.PlayAudioClip ("MultiLevel/audio/HitPanel", 0.5f);
		obj.gameObject.GetComponent<SpriteTranslator>().enabled=true;
		obj.gameObject.transform.Find("hitPAD").GetComponent<ParticleSystem>().Play();
		obj.gameObject.transform.Find("electrify").GetComponent<ParticleSystem>().Play();
		obj.gameObject.transform.Find("hitPADSmoke").GetComponent<ParticleSystem>().Play();
	}
}
