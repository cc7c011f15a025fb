/*
 * Works out each frame whether this object moved and in which main direction, comparing its
 * position with the one from the previous frame on the x and z axes only. The static stopAllMoving
 * overrides every instance to not moving.
 */
using UnityEngine;

public class IsMoving : MonoBehaviour
{
    public bool itsmoving;
	private Transform trans;
	private Vector3 prevLoc = Vector3.zero;
    /// <summary>
    /// Static, so one set affects every instance; any instance's OnEnable clears it again.
    /// </summary>
    public static bool stopAllMoving = false;
    public string direction { get; private set; }

	void OnEnable()
	{
		trans = transform;
        stopAllMoving = false;
		prevLoc = trans.position;
	}

    void LateUpdate()
    {
		// While paused prevLoc is not updated, so movement during a pause shows up in the first
		// frame after it.
		if (Time.timeScale == 0) return;
        var delta = trans.position - prevLoc;
		// The larger axis wins: a delta of (3, 0, -1) gives "right". A nonzero delta with equal x
		// and z sizes leaves both direction and itsmoving unchanged.
		if (delta.x > 0 && Mathf.Abs(delta.x) - Mathf.Abs(delta.z) > 0) {
			direction = "right";
            itsmoving= true;
        } else if (delta.x < 0 && Mathf.Abs(delta.x) - Mathf.Abs(delta.z) > 0) {
			direction = "left";
            itsmoving = true;
        } else if (delta.z > 0 && Mathf.Abs(delta.z) - Mathf.Abs(delta.x) > 0) {
			direction = "up";
            itsmoving = true;
        } else if (delta.z < 0 && Mathf.Abs(delta.z) - Mathf.Abs(delta.x) > 0) {
			direction = "down";
            itsmoving = true;
        } else if ((delta.z == 0 && delta.x == 0) && Time.timeScale != 0) {
            itsmoving = false;
        }

        if (stopAllMoving)
            itsmoving = false;

        prevLoc = trans.position;
    }


}
