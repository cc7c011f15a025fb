/*
 * Saves whether the object's light is enabled and sets it back on Restore when that value was
 * stored.
 */
using UnityEngine;

public class LightSave : SaveType {
	
	public LightSave() {}
	
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "LightEnabled", saveGenericObj.lt.enabled);
	}
	
	public override void Restore() {
		if (GenericSaveController.Instance.CheckBoolDictionary(idName + "LightEnabled")) {
            saveGenericObj.lt.enabled = GenericSaveController.Instance.getBoolVar(idName + "LightEnabled");
        }
	}
}
