using UnityEngine;

/// <summary>
/// Keeps coordinates small by shifting this object and the camera back by the tracked center's
/// offset.
/// </summary>
public class SpaceMover : MonoBehaviour {

    public Transform centerOfUniverse; // transform for center of the universe so we can reset it periodically by moving the universe
    public Transform cam;

    Transform trans;

    void Start(){
        trans = transform;
        StartUniverseMoveCheck();
    }

    void OnDisable(){
        CancelUniverseMoveCheck();
    }

    void UniverseMoveCheck(){
        // Checked every 5 seconds, from the first frame on.
        float distanceFromCenter = Vector3.Distance(centerOfUniverse.position, Vector3.zero);
        // 85000f = 1 unit movement per frame and camera at origin, any camera behind movement noticed as camera offset from origin
        if (distanceFromCenter > 85000f){
            // Subtracts the same offset from world, camera and center, so their relative layout is
            // kept.
            trans.position -= centerOfUniverse.position;
            cam.position -= centerOfUniverse.position;
            centerOfUniverse.position = Vector3.zero;
            Debug.Log("Universe Moved");
        }
    }

    public void StartUniverseMoveCheck(){
        // Delay 0 runs the first check at once, then every 5 seconds.
        InvokeRepeating("UniverseMoveCheck", 0, 5);
    }


    public void CancelUniverseMoveCheck(){
        CancelInvoke("UniverseMoveCheck");
    }

    public void SetCenterOfUniverse(Transform centerTrans){
        centerOfUniverse = centerTrans;
    }
}
