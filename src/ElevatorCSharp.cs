/*
 * On any trigger entry, glides the entering object to one fixed point over 2 seconds by per-frame
 * linear interpolation.
 */
using UnityEngine;
using System.Collections;

public class ElevatorCSharp : MonoBehaviour
{

    public bool triggered;            // Has the platform been triggered?

	// Use this for initialization
	void Start ()
	{
	
	}

    void OnTriggerEnter(Collider collider)
    {
        print("triggered");
        StartCoroutine(MoveToPosition(collider.gameObject, new Vector3(158.2261f, 2.9f, -139.2849f), 2.0f));
    }

    public IEnumerator MoveToPosition(GameObject obj, Vector3 position, float timeToMove)
   {
       Vector3 currentPos = obj.transform.position;
       float t = 0f;
       while(t < 1)
       {
           // At 60 fps over 2 s, t grows by about 1/120 per frame; Vector3.Lerp clamps t, so the
           // object ends exactly on the target.
           t += Time.deltaTime / timeToMove;
           obj.transform.position = Vector3.Lerp(currentPos, position, t);
           yield return null;
       }
   }
}
