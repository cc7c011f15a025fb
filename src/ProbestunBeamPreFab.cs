using UnityEngine;
using System.Collections;

public class ProbestunBeamPreFab : MonoBehaviour {
	//speed of turret shooter
	float speed = 555f;

	/// <summary>
	/// Waits a random 0 to 0.9 seconds so shots fired together leave at staggered times.
	/// </summary>
	public IEnumerator Rotate(GameObject targ){
		Transform beam = transform.Find("Beam");
		//randomize a little for the bullets... so they are not all the same.
		float rand = Random.Range(0.0f,0.9f);
		yield return new WaitForSeconds(rand);
		//get the beam ani and animate it.
		beam.GetComponent<ProbeStunBeamBeamInternalPrefab>().SetTargetName(targ.name);
		// Aims 20 units past the target on z at height 0, then keeps only the y rotation so the
		// impulse stays level.
		transform.LookAt(new Vector3(targ.transform.position.x, 0f, targ.transform.position.z + 20f));
		transform.localEulerAngles = new Vector3(0.0f, transform.localEulerAngles.y, 0.0f);
		beam.GetComponent<ProbeStunBeamBeamInternalPrefab>().Grow();
		//set the bullet to fly with as much force as we've set it to
		rigidbody.AddForce(transform.forward * speed, ForceMode.Impulse);
		beam.GetComponent<SpriteTranslator>().enabled = true;
	}

	public void Stop(){
		rigidbody.Sleep();
	}
}
