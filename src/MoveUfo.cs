/*
 * Each frame, pushes this object along its local Z at twice the controller's speed and stores its
 * world distance to target in the public distance field, which collisionbarupdate reads.
 */
using UnityEngine;

public class MoveUfo : MonoBehaviour
{
    public GameObject target;
    public Transform start;
    public float distance;
    public float speed = 1.0f;
    private Transform trans;
	
	// Use this for initialization
	void Start ()
	{
	    trans = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With a controller speed of 10 and a 0.02 s frame, z grows by 2 × 10 × 0.02 = 0.4 units.
		float wantedPos = trans.localPosition.z + 2 * ThirdPersonBriberioController.Instance.speed * Time.deltaTime;
		trans.localPosition = new Vector3 (trans.localPosition.x, trans.localPosition.y, wantedPos);
        distance = Vector3.Distance(target.transform.position, trans.position);
	}
}
