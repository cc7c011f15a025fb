/*
 * Spawns a blaster bolt with its sound when fire runs. It then ignores further calls for 0.7
 * seconds by keeping blasterCharge false until the wait ends.
 */
using UnityEngine;
using System.Collections;

public class BlasterFire : MonoBehaviour {
	
	
	public AudioClip blasterSound;
	public GameObject blasterBolt;
	public bool blasterCharge =true;
	
	void Start () {

	}		
	
	IEnumerator fire () {
		if(blasterCharge){
			blasterCharge =false;
			AudioSource.PlayClipAtPoint (blasterSound, transform.position,0.3f);
			Instantiate(blasterBolt, transform.position, blasterBolt.transform.rotation);
			yield return new WaitForSeconds(0.7f);
			blasterCharge =true;
		}
	}
}
