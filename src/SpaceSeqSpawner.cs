/*
 * Spawns random prefabs in a box around the player on a chain of Invoke calls, each delay drawn
 * from a shuffle bag built by StartRandomSpawning. Disabling the component or calling
 * StopAllSpawning clears canSpawn, which makes the next Spawn return without rescheduling and ends
 * the chain. ResumeSpawning starts a new chain from the same bag.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpaceSeqSpawner : MonoBehaviour {
	
	public bool centerToPlayer = true;
	public float SpawnLeftMax = 0f;
	public float SpawnRightMax = 0f;
	public float SpawnTopMax = 0f;
	public float SpawnBottomMax = 0f;
	public float SpawnForwardMax = 0f;
	public float SpawnBackMax = 0f;
	public GameObject[] randomSpawnObjects;
	public Transform spawnParent;	
	
	private UnityRandom rand = new UnityRandom();
	private bool canSpawn;
	private Vector3 spawnPoint;
	private Transform player;
	
	private URandom.ShuffleBagCollection<float> theBag;
		
	void OnEnable()
	{
		canSpawn = true;
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void OnDisable()
	{
		canSpawn = false;
	}
	
	public void StartRandomSpawning( Dictionary<float, int> shufflebag )
	{
		theBag = rand.ShuffleBag(shufflebag);
		theBag.TrimExcess();
		// ResumeSpawning and Spawn both draw from theBag, so StartRandomSpawning must run before
		// either of them.
		Invoke("Spawn", theBag.Next());
	}
	
	public void ResumeSpawning()
	{
		Invoke("Spawn", theBag.Next());
	}
	
	public void StopRandomSpawning()
	{
		CancelInvoke("Spawn");
	}
	
	public void StopAllSpawning()
	{
		StopRandomSpawning();		
		canSpawn = false;
	}
	
	void Spawn() {
		if(!canSpawn)
			return;
		
		
		float playerX = player.position.x;
		float playerY = player.position.y;
		if(!centerToPlayer)
		{
			playerX = 0f;
			playerY = 0f;
		}
		// X and Y are offsets from the player, or from the origin when centerToPlayer is off. For
		// example, player x 100 with limits -50 and 50 spawns between 50 and 150. Z is never
		// offset.
		float randomXPosition = Random.Range((playerX + SpawnLeftMax), (playerX + SpawnRightMax));
		float randomYPosition = Random.Range((playerY + SpawnTopMax), (playerY + SpawnBottomMax));
		spawnPoint =new Vector3(
								randomXPosition, 
								randomYPosition,
								Random.Range(SpawnForwardMax, SpawnBackMax)
								);		
		
		int index = Random.Range( 0, randomSpawnObjects.Length );
		
		GameObject go = Instantiate(randomSpawnObjects[index] , new Vector3(spawnPoint.x , spawnPoint.y , spawnPoint.z ) , randomSpawnObjects[index].transform.rotation) as GameObject;
		go.transform.parent = spawnParent;
		
		if(canSpawn)
		{
			float nextSpawn = theBag.Next();
			Invoke("Spawn", nextSpawn);
		}
	}
	
	void DestroyActiveSpawns()
	{
		foreach(Transform child in spawnParent)
		{
			Destroy(child.gameObject);
		}
	}
}
