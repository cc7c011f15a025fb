using UnityEngine;

/// <summary>
/// Spawns dust behind or ahead of the ship at random intervals, placed farther along the ship's z
/// axis the higher the throttle is set.
/// </summary>
public class SpaceDustSpawner : MonoBehaviour {

    public Transform parentOfDust; // so they can all be filed into one place with many child objects
    public GameObject dustPrefab;

    Transform trans;

    float spawnTime = 5;
    public float maxSpawnTime = 10; // max amount of time before spawning a new particle
    public float minSpawnTime = 1;

    bool canSpawn;

    public float MaxDistance = 5000; // max distance the particle effects travel backwards, if you want it longer change here

    StearShip ship;

    void Start(){
        trans = transform;
        ship = trans.parent.gameObject.GetComponent<StearShip>();

        StartSpawn();
    }

    public void StartSpawn(){
        canSpawn = true;
        // Each spawn schedules the next, giving a chain of single Invokes instead of
        // InvokeRepeating, so the delay can change every time.
        Invoke("SpawnDust", spawnTime); // wait time before spawning
    }

    public void StopSpawn(){
        canSpawn = false;
        // Clears pending Invokes so the chain stops even between spawns.
        CancelInvoke();
    }

    void SpawnDust(){

        // skip spawning if ship is not moving forward
        if (ship.desiredSpeed < 1.5f){
            // Keeps the chain alive while slow, checking again after the same wait.
            StartSpawn();
            return;
        }

        // difference between high positive speed and negative speed
        float distance = ( ship.desiredSpeed - ship.lowNegativeSpeed) / (ship.highPositiveSpeed - ship.lowNegativeSpeed) * MaxDistance;
    
        // Example with speeds -3 to 10 and MaxDistance 5000: a throttle of 5 gives (5+3)/13*5000,
        // about 3077 units.
        GameObject dust = Instantiate(dustPrefab, trans.position, trans.rotation) as GameObject;
        // put object into the spaveDustSpawnePosition so that it rotates with the ship
        dust.transform.parent = trans;
        dust.transform.localPosition += new Vector3(0, 0, distance); // adjust distance back in
        // put object back into universe so it won't rotate
        dust.transform.parent = parentOfDust;

        // readjust wait time for next spawn
        spawnTime = Random.Range(minSpawnTime, maxSpawnTime);

        // StopSpawn clears canSpawn, which ends the chain here.
        if (canSpawn){ StartSpawn(); }
    }
}
