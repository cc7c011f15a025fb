/*
 * Builds an asteroid field by spawning prefab instances as children of this object, each with a
 * random local rotation. Each instance is placed on a square plane at local z equal to
 * maxDistanceAsteroidSpawn. On Awake the field object itself is moved under
 * parentToMoveToAfterSpawn.
 */
using UnityEngine;

public class AsteroidField_Active : MonoBehaviour 
{
	public GameObject AsteroidPrefab;
	public Transform parentToDistanceCheck;
	public Transform parentToMoveToAfterSpawn;
	
	public int numberOfAsteroids = 500;
	public float maxDistanceAsteroidSpawn = 5000;
	public float spawnAheadModifier = 2;
	public float updateFrequency = 2;
	
	private void Awake ()
	{
		transform.parent = parentToMoveToAfterSpawn;
	}
	
	public void SpawnNewAsteroid ()
	{
		var asteroidTemp = Instantiate(AsteroidPrefab) as GameObject;
		asteroidTemp.transform.parent = transform;
		
		asteroidTemp.transform.localPosition = Vector3.zero;
		
		float randomRotX = Random.Range (1f, 360f);
		float randomRotY = Random.Range (1f, 360f);
		float randomRotZ = Random.Range (1f, 360f);
		
		asteroidTemp.transform.localEulerAngles = new Vector3(randomRotX,randomRotY,randomRotZ);
		
		// X and Y each fall in [-max, max]; with the default 5000 an asteroid lands somewhere in a
		// 10000 by 10000 square, 5000 units along local z.
		asteroidTemp.transform.localPosition = new Vector3(Random.Range(-maxDistanceAsteroidSpawn, maxDistanceAsteroidSpawn), 
		                                                   Random.Range (-maxDistanceAsteroidSpawn, maxDistanceAsteroidSpawn), maxDistanceAsteroidSpawn);
	}
}
