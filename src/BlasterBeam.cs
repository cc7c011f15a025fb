/*
 * Moves a beam toward target every frame once Rotate has aimed it on the ground plane and started
 * the inner beam's Grow. Lerp by deltaTime*speed closes a share of the remaining distance each
 * frame.
 */
using UnityEngine;

public class BlasterBeam : MonoBehaviour {
	
	public Transform target;
	public bool  moving;
    public float speed = 3f;
	private Transform trans;
	
	void Start () {
		trans = GetComponent<Transform>();
	}
	
	public void Rotate () {
		Vector3 targetPos = target.position;
		targetPos.y=0;
		trans.LookAt(targetPos);
		moving=true;
		StartCoroutine(trans.Find("Beam").GetComponent<BlasterBeamInternal>().Grow());
	}
	
	void Update () {
		if (moving)
	  	  trans.position = Vector3.Lerp (trans.position, target.position, Time.deltaTime * speed);
	}
}
