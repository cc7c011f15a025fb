/*
 * Fires a ship's mount points in order, each after its own delay, playing its particle system and
 * an optional sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GenericWeaponsClass {
    public float delayTime;
    public Transform trans;
    public string AudioFilePath = string.Empty;
}

public class GenericShipWeapons : MonoBehaviour {
	
	public GenericWeaponsClass[] mountPoints;	
	
	private bool firing;
	private bool randomFiring;
		
	public void FireWeapons() {
		// The firing flag drops calls made during a volley, so volleys never overlap.
		if(!firing) {
			StartCoroutine( Fire() );
		}
	}
	
	IEnumerator Fire() {
		firing = true;
		
		foreach(GenericWeaponsClass weapon in mountPoints) {
			yield return new WaitForSeconds(weapon.delayTime);	
			weapon.trans.particleSystem.Play();
            if(weapon.AudioFilePath != string.Empty)
                AO.PlayAudioClip(weapon.AudioFilePath);
		}
	
		firing = false;
	}
	
	
	public void StartRandomFiring()
	{
		randomFiring = true;
		StartCoroutine("RandomFire");
	}
	public void StopRandomFiring()
	{
		randomFiring = false;
		StopCoroutine("RandomFire");
	}
	
	IEnumerator RandomFire() 
	{
		while(randomFiring)
		{
			FireWeapons();
			// Waits for the volley to finish, then pauses 0.5 to 1 s. For example, delays of 0.2
			// and 0.3 make each volley last 0.5 s.
			while(firing)
			{
				yield return null;
			}
			yield return new WaitForSeconds( Random.Range(0.5f, 1f) );
		}
	}
}
