/*
 * Camera trigger that toggles on each entry by the object named lookingFor. The first entry moves
 * the 2D camera to newPosition, optionally zooming, and the next entry moves it back and restores
 * the previous zoom level. The toggle state is written and read through the save system's early
 * save and load events.
 */
using UnityEngine;
using System.Collections;

public class TriggerMoveCamToPoint : MonoBehaviour {

    public Vector2 newPosition;
    public float time;
    public string lookingFor;
    public bool stopCharacterMoving;
    public bool zoomCamera;
    public CameraZoom.CameraZoomLevels zoomLevel = CameraZoom.CameraZoomLevels.regular;

    bool triggered;

    void OnEnable(){
        SaveSystemV1.SaveEarly += Save;
        SaveSystemV1.LoadEarly += Restore;
    }

    void OnDisable(){
        SaveSystemV1.SaveEarly -= Save;
        SaveSystemV1.LoadEarly -= Restore;
    }

    /// <summary>
    /// Being a coroutine lets it wait 1 s before stopping the named character; StopAllCoroutines
    /// first cancels any wait left from an earlier entry.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col) {
        if(col.name == lookingFor){
            StopAllCoroutines();
            if(!triggered){
                triggered = true;
                if(zoomCamera){
                    StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(zoomLevel, time));
                }
                StartCoroutine(AO.Instance.MoveTwoDCameraToVector2(newPosition,time));
            }
            else{
                triggered = false;
                StartCoroutine(AO.Instance.Move2dCameraBackToMainCam(time));
                if(zoomCamera){
                    StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(CameraZoom.Instance.previousZoomLevel, time));
                }
            }
            if(stopCharacterMoving){
                yield return new WaitForSeconds(1);
                AO.Instance.StopAIMoving(lookingFor);
            }
            yield return null;
        }

    }

    void Save(){
        // The key combines the save file, this object's name and "triggered", so two triggers with
        // the same name share one saved value.
        ES2.Save(triggered, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggered");
    }

    void Restore(){
        if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggered")){
            triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggered");
        }
    }
}
