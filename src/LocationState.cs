/*
 * Registers named start and end transforms for scene objects in a static table, so other code can
 * look up an entry by name and move its object to either pose.
 */
using UnityEngine;
using System.Collections;

public class LocationState : MonoBehaviour {

    public locationState[] locationstates;
    /// <summary>
    /// Static, so entries from every LocationState and every scene share one table; a later entry
    /// with the same name replaces the earlier one.
    /// </summary>
    public static Hashtable locationstateHash = new Hashtable();

    void Awake() {
        for (int i = 0; i < locationstates.Length; i++)
        {
            locationstateHash[locationstates[i].name] = locationstates[i];
        }
    }

}

[System.Serializable]
public class locationState {
    public string name;
    public Transform start;
    public Transform end;
    public GameObject obj;

    public void setStartpos(){
        // Copies both position and rotation so the object matches the marker's pose.
        obj.transform.position = start.position;
        obj.transform.rotation = start.rotation;
    }

    public void setEndpos() {
        obj.transform.position = end.position;
        obj.transform.rotation = end.rotation;
    }
}
