/*
 * Opens the secret path the first time anything enters this trigger. It disables two click
 * blockers, updates the child avoidance object, lets the path log override walking and plays a
 * pickup sound. The triggered flag is saved and restored through SaveSystemV1's early save and
 * load events, which are subscribed only while the component is enabled. After a load it waits
 * half a second and reapplies the avoidance update that matches the flag.
 */
using System.Collections;
using UnityEngine;

public class entersecretpath : MonoBehaviour
{
    /// <summary>
    /// Set on the first entry and not cleared here, so later entries do nothing until a load
    /// restores it as false.
    /// </summary>
    private bool triggered;
    private Transform avoidobj;
    public entersecretpath()
    {

    }

    private void OnEnable()
    {
        SaveSystemV1.SaveEarly += Save;
        SaveSystemV1.LoadEarly += Restore;
    }

    private void OnDisable()
    {
        SaveSystemV1.SaveEarly -= Save;
        SaveSystemV1.LoadEarly -= Restore;
    }

    private void Start ()
    {
        // Start expects a child named activeOvoidanceObject; RestoreContinue uses it too.
        avoidobj = transform.Find("activeOvoidanceObject");
        avoidobj.SendMessage("ManualUpdateNOMove");
	}
	

    private void OnTriggerEnter(Collider obj)
    {
        if (!triggered)
        {
            triggered = true;
            GameObject.Find("BlockPathClicksAbovePath").collider.enabled = false;
            GameObject.Find("BlockPathClicksAcrossRiver").collider.enabled = false;
            avoidobj.SendMessage("ManualUpdate", true);
            GameObject.Find("BlockPathLog").GetComponent<Interactor>().overrideWalk = true;
            AO.sounds.SendMessage("objectpickup");
        }
    }

    void Save()
    {
        // The key joins the save file, "?tag=", this object's name and a suffix, so each object
        // using this script keeps its own flag.
        ES2.Save(triggered, SaveSystemV1.Instance.saveFile + "?tag=" +
            gameObject.name + "triggeredSecrPath");
    }

    void Restore()
    {
        triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggeredSecrPath");

        StartCoroutine(RestoreContinue());

    }

    IEnumerator RestoreContinue()
    {
        yield return new WaitForSeconds(0.5f);
        // True repeats the entry's avoidance update with true; false sends the no-move update that
        // Start also sends.
        if (triggered)
        {
            avoidobj.SendMessage("ManualUpdate", true);
        }
        else
        {
            avoidobj.SendMessage("ManualUpdateNOMove");
        }
    }
}
