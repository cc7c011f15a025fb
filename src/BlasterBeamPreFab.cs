/*
 * Aims a newly spawned laser at a target on the ground plane and passes the target's name and tag
 * to the inner beam. It then starts Grow and launches the laser with an impulse.
 */
using UnityEngine;

public class BlasterBeamPreFab : MonoBehaviour {
	
	public Transform trans;
	public float speed = 3f;
	
	void Start () {
		trans = GetComponent<Transform>();
	}
	
	public void Rotate (GameObject targ, string targTag) {
		
		// This is set here because Rotate is called right after Instantiate, before Start has run.
		trans = transform;
		
		BlasterBeamInternalPrefab internalBeam=trans.Find("Beam").GetComponent<BlasterBeamInternalPrefab>();
		internalBeam.SetTargetName(targ.name);
		
		float targZ;
		if(targ.GetComponent<SpriteTranslator>()!=null){
			targZ = (targ.GetComponent<SpriteTranslator>().SpriteRect.center.y) + targ.transform.position.z;
		}else{
			targZ = targ.transform.position.z;
		}
		
		trans.LookAt(new Vector3(targ.transform.position.x, 0, targZ));
		
		trans.localEulerAngles = new Vector3(0, trans.localEulerAngles.y, 0);
		internalBeam.targTag=targTag;
		StartCoroutine(internalBeam.Grow());
		rigidbody.AddForce(trans.forward * speed ,ForceMode.Impulse);
	}
	
	public void Stop(){
		rigidbody.Sleep();
	}
}
