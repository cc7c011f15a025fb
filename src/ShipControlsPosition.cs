/*
 * On Start, reparents this object to the pointer camera AO.pCam and parks it at a fixed local
 * offset.
 */
using UnityEngine;

public class ShipControlsPosition : MonoBehaviour
{
    private void Start()
    {
        transform.parent = AO.pCam.transform;
        transform.localPosition = new Vector3(-5000,0,26);

    }
}
