/*
 * An object that takes two hits from CanHurtPlayer triggers, then disables its sprite and collider
 * and spawns an explosion where it stands.
 */
using UnityEngine;

public class ObjectDestruct : MonoBehaviour
{
	
	
	
	private bool deathTriggered = false;
	
	
	private GameObject explosion;
	private int health = 2;
	
	void OnTriggerEnter(Collider obj) {
		
		if(obj.gameObject.tag == "CanHurtPlayer" ){
			
			health--;
		
			// With health starting at 2, the second hit reaches 0; deathTriggered keeps any later
			// hit from repeating the sequence.
			if(deathTriggered == false && health <= 0){
		
				deathTriggered = true;
			
				DeathSequence();
			}
		}
	}
	
	
	
	public void DeathSequence()
	{	
		
	
		explosion = Resources.Load("PreFabs/UFOInternal/BlasterHitRenvevik1") as GameObject;
		
		
		GetComponent<SpriteTranslator>().enabled = false;
		collider.enabled = false;
		
		Instantiate(explosion, transform.position, transform.rotation);
		
		

		
	}
	
}
