/*
 * Starts the sequence named after this GameObject when a Player-tagged object collides with it.
 */
using UnityEngine;

public class SpaceTriggerZone : MonoBehaviour
{

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            SequenceController.Instance.StartSequence(gameObject.name);
        }
    }
}
