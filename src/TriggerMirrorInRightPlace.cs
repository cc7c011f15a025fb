/*
 * Starts MoveMirrorPositionSuccess the first time an object named Mirror3 enters this trigger. The
 * flag and the disabled collider stop any repeat.
 */
using UnityEngine;

public class TriggerMirrorInRightPlace : MonoBehaviour
{
    private bool triggered;

    void OnTriggerEnter(Collider col)
    {
        if (col.name == "Mirror3" &&!triggered)
        {
            triggered = true;
            collider.enabled = false;
            SequenceController.Instance.StartSequence("MoveMirrorPositionSuccess");
        }

    }
}
