/*
 * Periodically spawns batches of objectPrefab near a target while the player's ship is fast
 * enough. StartSpawn schedules one delayed SpawnObject call. SpawnObject either retries when the
 * ship's desiredSpeed is below shipSpawnSpeed, or spawns spawnAtOnce objects, picks a new random
 * delay and reschedules itself while canSpawn holds. StopSpawn clears the flag and cancels pending
 * calls.
 */
using UnityEngine;

public class RandomObjectSpawner : MonoBehaviour
{
	public Transform parentOfNewObj;
	public GameObject objectPrefab;
	
	private Transform trans;
	
	private bool canSpawn;
	public Transform target;
	
	public int spawnAtOnce = 3;
	private float spawnTime = 5;
	
	public float maxSpawnTime = 10;
	public float minSpawnTime = 1;
	
	public float MaxDistance = 5000;
	
	public bool projectile;
	public float speed = 800;
	
	private StearShip ship;
	
	public bool randomRotation;
	
	public float liveTime = 15;
	
	public float shipSpawnSpeed = 1.5f;

	private void Start()
	{
		trans = transform;
		ship = AO.player.GetComponent<StearShip>();
		StartSpawn();
	}
	
	public void StartSpawn()
	{
		canSpawn = true;
		
		Invoke("SpawnObject", spawnTime);
	}
	
	public void StopSpawn()
	{
		canSpawn = false;
		
		CancelInvoke();
	}
	
	private void SpawnObject()
	{
		// Slow ship: retry after the same delay without spawning anything.
		if (ship.desiredSpeed < shipSpawnSpeed)
		{
			StartSpawn();
			return;
		}
		
		//spawn object
		
		float spawnDistance = MaxDistance;
		
		for (int i = 0; i < spawnAtOnce; i++)
		{
			var asterd = Instantiate(objectPrefab, trans.position, trans.rotation) as GameObject;
			asterd.transform.position = target.position;
			// The object has no parent yet, so local offset equals world offset; integer
			// Random.Range excludes its upper bound.
			asterd.transform.localPosition += new Vector3 (Random.Range (-7000, 7200), Random.Range (-7200, 7200), spawnDistance);
			
			if (randomRotation)
			{
				asterd.transform.localEulerAngles = new Vector3(Random.Range (0,360), Random.Range (0,360), Random.Range (0,360));
			}
			
			asterd.transform.parent = parentOfNewObj;

			
			if (projectile)
			{
				asterd.AddComponent<Rigidbody>();
				asterd.rigidbody.useGravity = false;
				
				// The impulse points from this spawner toward the target, not from the spawned
				// object.
				Vector3 projalign = target.position - trans.position;
				projalign = projalign.normalized;
				
				asterd.rigidbody.AddForce (projalign*speed, ForceMode.Impulse);
			}
			
			// Every spawned object is destroyed after liveTime seconds, projectile or not.
			Destroy(asterd, liveTime);
		}
		
		spawnTime = Random.Range (minSpawnTime, maxSpawnTime);
		
		if (canSpawn)
		{
			StartSpawn();
		}
	}
	
}
