/*
 * Shows a hover description while the pointer is over this object and starts a named sequence when
 * it is pressed; with save set, it makes sure a SaveGeneric component exists and flags it to save
 * collider state.
 */
using UnityEngine;

public class SequenceClickTrigger : MonoBehaviour
{

    public string triggerDescription;
    public string sequenceToTrigger;
    public bool triggerOnce;
    public bool save;

    void OnEnable()
    {
        if (save)
        {
            if (!GetComponent<SaveGeneric>())
            {
                SaveGeneric saveGen = gameObject.AddComponent<SaveGeneric>();
                saveGen.colliderSave = true;
            }
            else
            {
                GetComponent<SaveGeneric>().colliderSave = true;
            }
        }
    }

    void OnInputEnter()
    {
        if (triggerDescription != string.Empty && !AO.waiting)
        {

            InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover(triggerDescription, false));

        }
    }

    void OnInputExit()
    {
        InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
    }

    void OnInputDown()
    {
        // Clears any hover text before the sequence starts.
        OnInputExit();
        SequenceController.Instance.StartSequence(sequenceToTrigger);
        // A trigger-once object turns its collider off after its first press.
        if (triggerOnce) { collider.enabled = false; }
    }
}
