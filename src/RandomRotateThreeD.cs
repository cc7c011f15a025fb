/*
 * Spins the object on all three axes at a random constant rate chosen once at start.
 */
using UnityEngine;

public class RandomRotateThreeD : MonoBehaviour {

    private float amtx;
    private float amty;
    private float amtz;
    private Transform this_transform;

	// Use this for initialization
	void Start () {
        // Each rate lies between a positive bound of 4 to 7 and a negative bound of -4 to -7 or -8
        // degrees per second, so it can be either sign.
        amty = UnityEngine.Random.Range(UnityEngine.Random.Range(4f, 7f), -UnityEngine.Random.Range(4f, 7f));
        amtx = UnityEngine.Random.Range(UnityEngine.Random.Range(4f, 7f), -UnityEngine.Random.Range(4f, 8f));
        amtz = UnityEngine.Random.Range(UnityEngine.Random.Range(4f, 7f), -UnityEngine.Random.Range(4f, 8f));
        this_transform = transform;
	}
	
	void FixedUpdate () {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the rates stay per
        // second.
        this_transform.Rotate(Time.deltaTime * amtx, Time.deltaTime * amty, Time.deltaTime * amtz);
	}
}
