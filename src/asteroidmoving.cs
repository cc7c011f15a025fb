/*
 * Moves this object along +Z at a rate set by the controller's speed. The first time it passes z
 * 3413, it lowers the spawner's counter and destroys itself.
 */
using UnityEngine;

public class asteroidmoving : MonoBehaviour
{

    float wantedPos;
    float currentPos;
    bool triggered;
    private Transform trans;

	// Use this for initialization
	void Start ()
    {
        trans = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Lerping toward a point 5 × speed ahead by deltaTime moves 5 × speed × deltaTime: at
        // speed 10 and a 0.02 s frame, that is 1 unit.
        wantedPos = trans.position.z + 5 * ThirdPersonBriberioController.Instance.speed;
        currentPos = trans.position.z;
        currentPos = Mathf.Lerp(currentPos, wantedPos, Time.deltaTime);
        trans.position = new Vector3(trans.position.x, trans.position.y, currentPos);

        if (trans.position.z > 3413 && !triggered)
        {
            // Destroy takes effect at the end of the frame, so the flag keeps counter from being
            // decremented twice.
            triggered = true;
            DestroyAsteroid();
        }
	}

    void DestroyAsteroid()
    {
        asteroidspawner.Instance.counter--;
        Destroy(gameObject);
       
    }


}
