using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps at most spawnNumber probes queued; spawns one at a time, at least 10 seconds apart.
/// </summary>
public class ProbeSpawner : MonoBehaviour {

	GameObject probe;
	float spawnPoint = 3583;
	int spawnNumber = 1;
	bool canSpawn = true;

	// Use this for initialization
	void Start () {
		probe = Resources.Load("PreFabs/UFOInternal/probe") as GameObject;
	}

	public void StopSpawning(){
		// Stopped by name; this works only because Wait was started with the string overload.
		StopCoroutine ("Wait");
		canSpawn = false;
	}

	void FixedUpdate () {
		if (canSpawn && spawnNumber > 0) {
			// Cleared before spawning and set again only by Wait, which enforces the gap.
			canSpawn = false;
			SpawnProbe();
		}
	}

	//Used so Probes do not spawn too frequently
	IEnumerator Wait() {
		yield return new WaitForSeconds (10f);
		canSpawn = true;
	}

	//If probe is destoryed then add to probe que
	public void AddProbeToQue(){
		// Each destroyed or despawned probe queues one replacement.
		spawnNumber++;
	}

	//instantiate Probe PreFab and nable its controller so it can move
	void SpawnProbe(){

		GameObject running;
		running = Instantiate(probe, new Vector3(spawnPoint, 40.2f, 796.8f), probe.transform.rotation) as GameObject;
		running.transform.parent = GameObject.Find ("Probes").transform; //make sure all Probes have partent "Probes"
		running.name = "PatrolProbe"; //make sure spawned Probe is named PatrolProbe
		running.GetComponent<ProbeAI>().enabled = true;

		spawnNumber--;
		StartCoroutine ("Wait");
	}

}
