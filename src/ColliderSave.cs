/*
 * Saves the enabled flag of the object's collider and restores it only when a stored value exists
 * for this idName.
 */
using UnityEngine;

public class ColliderSave : SaveType {   
	
	public ColliderSave() {}
	
	
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "colliderEnabled", saveGenericObj.col.enabled);

	}
	
	public override void Restore() {
	    if (GenericSaveController.Instance.CheckBoolDictionary(idName + "colliderEnabled")) {
            saveGenericObj.col.enabled = GenericSaveController.Instance.getBoolVar(idName + "colliderEnabled");
        }
	}
	
}
