/*
 * Every frame, resizes the box collider to the sprite's width and height plus padding, keeping its
 * depth.
 */
using UnityEngine;

public class SyncEx2dBoxCollider : MonoBehaviour {
	SpriteTranslator sp;
	BoxCollider boxcollider;
	public float paddingX;
	public float paddingY;
	// Use this for initialization
	void Start () {
		sp = GetComponent<SpriteTranslator>();
		boxcollider = GetComponent<BoxCollider>();
	}
	
	// update after sprite translarot.
	void LateUpdate () {
		// Runs in LateUpdate, after the sprite has updated. A 64 by 32 sprite with padding 4 and 2
		// gives a 68 by 34 box.
		boxcollider.size = new Vector3(sp.width + paddingX , sp.height + paddingY , boxcollider.size.z);
	}
}
