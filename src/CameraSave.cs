/*
 * Saves whether the object's camera is enabled and restores it, leaving it unchanged when no value
 * was stored.
 */
using UnityEngine;

public class CameraSave : SaveType {
	
	public CameraSave() {}
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "cameraEnabled", saveGenericObj.cam.enabled);
	}
	
	public override void Restore() {
	    if (GenericSaveController.Instance.CheckBoolDictionary(idName + "cameraEnabled")) {
            saveGenericObj.cam.enabled = GenericSaveController.Instance.getBoolVar(idName + "cameraEnabled");
        }
	}
}
