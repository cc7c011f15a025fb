/*
 * Test beam aimed at Ammut. Grow shows the sprite and turns the parent toward a ground point 30
 * units past Ammut on z. It then reduces the sprite's x scale by 3 per step until a trigger hit
 * with Ammut clears growing.
 */
using UnityEngine;
using System.Collections;

public class ProbeStunBeamTest : MonoBehaviour {

	SpriteTranslator sprite;
	public Transform target;
	public bool growing = true;


	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteTranslator>();
		target = GameObject.Find ("Ammut").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}

	public void StartGrow(){
		StartCoroutine (Grow ());
	}

	public IEnumerator Grow(){
		sprite.enabled = true;
		Vector3 tempPos = target.position;
		tempPos = new Vector3(tempPos.x, 0f, tempPos.z + 30f);
		transform.parent.LookAt(tempPos);
		transform.localEulerAngles = new Vector3(270f, transform.parent.localEulerAngles.y, 0f);
		while(growing){
			sprite.scale = new Vector2(sprite.scale.x - 3f, sprite.scale.y);
			// WaitForSeconds(0.001) resumes no sooner than the next frame, so the scale changes by
			// about 3 units per frame.
			yield return new WaitForSeconds(0.001f);
		}

	}

	void OnTriggerEnter(Collider obj){
		if(obj.name == target.name){
			// growing is never set back to true, so a later Grow on the same object skips the
			// loop.
			growing = false;
		}
	}
}
