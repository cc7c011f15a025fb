/*
 * Recycles an asteroid that has moved more than twice the spawn distance along a reference
 * transform's local +z, reading its settings from the AsteroidField_Active on its parent. Start
 * gives each asteroid its own random 3 to 5 second repeating check.
 */
using UnityEngine;

public class AsteroidField_Active_AsteroidScript : MonoBehaviour 
{
	private AsteroidField_Active asteroidFieldCon;
	
	private float checkTime;
	
	private Transform trans;
	
	private void Start()
	{
		trans = transform;
		// Assumes the parent holds an AsteroidField_Active, as SpawnNewAsteroid arranges.
		asteroidFieldCon = trans.parent.GetComponent<AsteroidField_Active>();

		checkTime = Random.Range (3.0f, 5.0f);

		InvokeRepeating ("Reposition", checkTime, checkTime);
	}
	
	private void Reposition ()
	{
		// Depth of the asteroid measured in the reference transform's local space.
		float distance = asteroidFieldCon.parentToDistanceCheck.InverseTransformPoint(trans.position).z;
		
		if (distance > asteroidFieldCon.maxDistanceAsteroidSpawn*2)
		{
			// With max 5000 and modifier 2, x and y land in [-10000, 10000] and z at -10000,
			// converted back to world space.
			Vector3 respawnPos = new Vector3(Random.Range(-asteroidFieldCon.maxDistanceAsteroidSpawn, 
			                                              asteroidFieldCon.maxDistanceAsteroidSpawn) * 2, 
			                                 Random.Range (-asteroidFieldCon.maxDistanceAsteroidSpawn, 
			              asteroidFieldCon.maxDistanceAsteroidSpawn) * 2, 
			                                 -asteroidFieldCon.maxDistanceAsteroidSpawn*asteroidFieldCon.spawnAheadModifier);
			
			trans.position = asteroidFieldCon.parentToDistanceCheck.TransformPoint(respawnPos);
		}
	}
	
}
