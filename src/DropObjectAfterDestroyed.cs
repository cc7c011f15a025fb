/*
 * Spawns a pickup when the ShipDamage on the same object raises Destroyed. Drop subscribes in
 * Start and unsubscribes in OnDisable, and places the prefab at this object's position, rotation
 * and parent.
 */
using UnityEngine;

public class DropObjectAfterDestroyed : MonoBehaviour
{

    public GameObject prefab;
    public string droppedObjName = string.Empty;
    public string sequenceName = string.Empty;

    // Use this for initialization
    void Start()
    {
        this.GetComponent<ShipDamage>().Destroyed += Drop;
    }
    void Drop()
    {
        GameObject obj = Instantiate(prefab, transform.position, transform.rotation) as GameObject;
        obj.name = droppedObjName;
        // The prefab must carry SpaceObjectPickup and SpaceSeqSpawnerAIBase; the drop takes this
        // ship's sequence name and speed, then is registered on the radar as neutral.
        obj.GetComponent<SpaceObjectPickup>().sequenceName = sequenceName;
        obj.transform.parent = transform.parent;
        SpaceSeqSpawnerAIBase droppedAI = obj.GetComponent<SpaceSeqSpawnerAIBase>();
        SpaceSeqSpawnerAIBase myAI = this.GetComponent<SpaceSeqSpawnerAIBase>();
        droppedAI.speed = myAI.speed;

        RadarControl.Instance.NewTarget(obj.transform, RadarControl.TargetType.nuetral, droppedObjName);
    }
    void OnDisable()
    {

        this.GetComponent<ShipDamage>().Destroyed -= Drop;
    }
}
