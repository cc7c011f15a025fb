/*
 * Plays particle systems from the array one at a time in random order, waiting a random time
 * between lowTime and highTime after each. When there is more than one, the same one never plays
 * twice in a row.
 */
using UnityEngine;
using System.Collections;

public class RandomExplosions : MonoBehaviour {

	public Transform[] particles;
	
	
	private bool explosionsRunning=false;
	
	public float lowTime=0.3f; //low end for explosion
	public float highTime=0.7f; //high end for explosion

	IEnumerator randomexplosions () {

		yield return null;
		
		// prev starts at 0, so entry 0 cannot be the first pick when there are several.
		int prev=0;
		
		while(explosionsRunning==true) {
			int i=Random.Range(0,particles.Length);
			// With a single entry, this retry loop is skipped and that entry plays every time.
			while (i==prev && particles.Length > 1) {
				i=Random.Range(0,particles.Length);
				
			}
			
			prev=i;
			
			particles[i].particleSystem.Play();
			yield return new WaitForSeconds(Random.Range(lowTime,highTime));
			
		}
		
		
	
	}
	
	public void StartRandomExplosions () {
		
		explosionsRunning=true;
		StartCoroutine("randomexplosions");
		
	}
	
	public void StopRandomExplosions() {
		
		explosionsRunning=false;
		// Stopping by name works only because the coroutine was started with its string name.
		StopCoroutine("randomexplosions");
	}
	
	
	
}
