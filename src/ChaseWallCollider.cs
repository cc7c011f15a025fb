/*
 * Trigger on a top or bottom wall that tells the vehicle movement controller when the vehicle
 * touches it, so pushes toward that wall are skipped. Entering sets the matching flag and leaving
 * clears it; colliders without that controller are ignored.
 */
using UnityEngine;

public class ChaseWallCollider : MonoBehaviour 
{
    public enum Location { Top, Bottom}

    public Location colLocation;

    void OnTriggerEnter(Collider col)
    {
        var PlayerScript = col.GetComponent<ChaseVehicleMovementController>();
        if (PlayerScript == null) return;


        switch (colLocation)
        {
            case Location.Bottom:
                PlayerScript.touchingColliderBelow = true;
                break;
            case Location.Top:
                PlayerScript.touchingColliderAbove = true;
                break;
        }
    }

    void OnTriggerExit(Collider col)
    {
        var PlayerScript = col.GetComponent<ChaseVehicleMovementController>();
        if (PlayerScript == null) return;


        switch (colLocation)
        {
            case Location.Bottom:
                PlayerScript.touchingColliderBelow = false;
                break;
            case Location.Top:
                PlayerScript.touchingColliderAbove = false;
                break;
        }
    }
}
