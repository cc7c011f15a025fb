/*
 * Forwards trigger entries from a child collider to the parent's TriggerRepeatingAudioLoop, so the
 * child's volume also starts the loop; exits are not forwarded.
 */
using UnityEngine;

public class TriggerRepeatingAudioLoopCHILDScript : MonoBehaviour
{
    private TriggerRepeatingAudioLoop parentScript;

    // Use this for initialization
    void Start()
    {
        parentScript = transform.parent.GetComponent<TriggerRepeatingAudioLoop>();
    }

    void OnTriggerEnter(Collider objCol)
    {
        parentScript.OnTriggerEnter(objCol);
    }
}
