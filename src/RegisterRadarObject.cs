/*
 * Registers this object with the radar on Start under the ship name from its ShipClass, and
 * unregisters it when disabled.
 */
using UnityEngine;

public class RegisterRadarObject : MonoBehaviour
{ 
    public RadarControl.TargetType TargetType;

    private void Start()
    {
        ShipClass shipClass = GetComponent<ShipClass>();

        RadarControl.Instance.NewTarget(transform, TargetType, shipClass.shipName);
    }

    private void OnDisable()
    {
        if (RadarControl.Instance != null)
        {
            RadarControl.Instance.RemoveTarget(transform);
        }
    }

}
