/*
 * Spawns chasing enemies in two ways: a random loop whose delays come from a shuffle bag built
 * from a weighted dictionary, and named spawns through SpawnEnemy at the right edge of the screen.
 * Random spawns pick a prefab and a point inside the configured rectangle and parent the clone
 * under spawnParent. They then apply the clone's ChasingAI options, either a fixed z or sliding
 * left at the background's scroll speed. A player-death event cancels the loop and destroys every
 * child of spawnParent. Disabling the component or calling StopAllSpawning clears canSpawn, so
 * neither path spawns until it is enabled again.
 */
using UnityEngine;
using System.Collections.Generic;
using URandom;

public class ChaseSpawner : MonoBehaviour 
{

    public float SpawnLeftMax;
    public float SpawnRightMax;
    public float SpawnTopMax;
    public float SpawnBottomMax;

    public GameObject[] randomSpawnObjects;




    UnityRandom rand = new UnityRandom();
    ShuffleBagCollection<float> theBag;

    public Transform spawnParent;
    public Transform BackgroundParent;

    bool canSpawn;
    Vector2 spawnPoint;
	// Use this for initialization
    void OnEnable()
    {
        canSpawn = true;
        ActionModeManager.PlayerDead += StopRandomSpawning;
		ActionModeManager.PlayerDead += DestroyActiveSpawns;
    }

    void OnDisable()
    {
        canSpawn = false;
        ActionModeManager.PlayerDead -= StopRandomSpawning;
		ActionModeManager.PlayerDead -= DestroyActiveSpawns;
    }

    public void StartRandomSpawning(Dictionary<float, int> shufflebag)
    {
        // StartRandomSpawning must run before ResumeSpawning, which reuses this bag.
        theBag = rand.ShuffleBag(shufflebag);
        theBag.TrimExcess();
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

    void Spawn()
    {
        if (!canSpawn) return;
        
        // The rectangle's second axis becomes world z below, with y fixed at 0.
        spawnPoint = new Vector2(Random.Range(SpawnLeftMax, SpawnRightMax) , Random.Range(SpawnTopMax, SpawnBottomMax));
	    int randomObject = Random.Range(0, randomSpawnObjects.Length); 
        

        GameObject clone = Instantiate(randomSpawnObjects[randomObject], new Vector3(spawnPoint.x, 0, spawnPoint.y), randomSpawnObjects[randomObject].transform.rotation) as GameObject;

        clone.transform.parent = spawnParent;

        ChasingAI ChasingAIScript = clone.GetComponent<ChasingAI>();

        if (ChasingAIScript.overrideZPos)
        {
            clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y, ChasingAIScript.zPos);
        }

        if (ChasingAIScript.AttachedToBackground)
        {
            // A viewport x of -0.1 is just past the left edge of the screen, so
            // background-attached spawns slide off screen at the scroll speed.
            float newX = AO.camera2d.ViewportToWorldPoint(new Vector3(-.1f, 0, 0)).x;

            iTween.MoveTo(clone, iTween.Hash("speed", BackgroundParent.GetComponent<ScrollRepeatingObject>().speed, "x", newX, "easetype", "linear"));
        }

        if (canSpawn)
        {
            // Each delay is the bag's next value, which keeps the loop going.
            var time = theBag.Next();
            Invoke("Spawn", time);
        }
    }

    public void SpawnEnemy(string prefabName, Vector2 spawnPoint, string uniqueName)
    {
        if (!canSpawn) return;

        // Every prefab whose name matches spawns its own clone renamed to uniqueName, and no match
        // spawns nothing. spawnPoint.x is ignored in favor of the right edge of the screen.
        foreach(GameObject prefab in randomSpawnObjects)
        {
            if(prefab.name == prefabName)
            {
                var x = AO.camera2d.ViewportToWorldPoint(new Vector3(1.1f, 0, 0)).x;
                GameObject clone = Instantiate(prefab, new Vector3(x, 0, spawnPoint.y), prefab.transform.rotation) as GameObject;
                clone.name = uniqueName;

                clone.transform.parent = spawnParent;

                ChasingAI ChasingAIScript = clone.GetComponent<ChasingAI>();

                if (ChasingAIScript.AttachedToBackground)
                {
                    float newX = AO.camera2d.ViewportToWorldPoint(new Vector3(-.1f, 0, 0)).x;

                    iTween.MoveTo(clone, iTween.Hash("speed", BackgroundParent.GetComponent<ScrollRepeatingObject>().speed, "x", newX, "easetype", "linear"));
                }
            }
        }

    }
	
	private void DestroyActiveSpawns()
	{
		// Destroys only the direct children of spawnParent.
		foreach(Transform childTrans in spawnParent)
		{
			Destroy(childTrans.gameObject);
		}
	}
}
