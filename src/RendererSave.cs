/*
 * Saves the renderer's enabled flag under idName plus "RendereEnabled" and restores it when that
 * key exists.
 */
using UnityEngine;

public class RendererSave : SaveType {
	
	public RendererSave() {}
	
	
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "RendereEnabled", saveGenericObj.rend.enabled);

	}
	
	public override void Restore() {
	    if (GenericSaveController.Instance.CheckBoolDictionary(idName + "RendereEnabled")) {
            saveGenericObj.rend.enabled = GenericSaveController.Instance.getBoolVar(idName + "RendereEnabled");
        }
	}
}
