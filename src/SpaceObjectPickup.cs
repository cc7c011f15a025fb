/*
 * A pickup that starts its sequence, plays a sound and destroys itself when a Player-tagged object
 * enters its trigger; OnDisable, which also runs on destruction, takes it off the radar.
 */
using UnityEngine;

public class SpaceObjectPickup : MonoBehaviour
{
    public string sequenceName = string.Empty;

    void OnTriggerEnter(Collider obj)
    {
        if (obj.transform.tag == "Player")
        {
            SequenceController.Instance.StartSequence(sequenceName);
            AO.PlayAudioClip("Sounds/Randomize143");
            Destroy(gameObject);
        }
    }

    void OnDisable()
    {

        RadarControl.Instance.RemoveTarget(transform);

    }
}
