/*
 * A coroutine that switches this object off, spawns BikElectrified particles at its position,
 * plays them for two seconds, then stops them.
 */
using UnityEngine;
using System.Collections;

public class DestroyFromBlasterFireDetector : MonoBehaviour
{

	
	IEnumerator DestroyFromBlaster(){
		
		// Characters are disabled by name through AO.DisableCharacter; otherwise an object with a
		// SpriteTranslator loses its sprite and collider.
		if(GetComponent<CharacterAISettings>()){
			AO.DisableCharacter(name);
		}
		else if(GetComponent<SpriteTranslator>()){
			GetComponent<SpriteTranslator>().enabled = false;
			collider.enabled = false;
		}
		
		GameObject bikElec = Instantiate(Resources.Load("MultiLevel/BikElectrified")) as GameObject;
		ParticleSystem electrified = bikElec.particleSystem;
        electrified.transform.position = transform.position;


		
		electrified.Play();
				
		yield return new WaitForSeconds(2);
		
		electrified.Stop();
		Destroy(electrified);
	}
		
		
}
