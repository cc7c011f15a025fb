/*
 * Saves whether the particle system is playing; Restore calls Play only for a true value and never
 * stops a system that was saved as stopped.
 */
using UnityEngine;

public class PartSysSave : SaveType {
	
	public PartSysSave() {}
	
	
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "PartSysPlaying", saveGenericObj.partSys.isPlaying);
	}
	
	public override void Restore() {
		if (GenericSaveController.Instance.CheckBoolDictionary(idName + "PartSysPlaying")) {
            if (GenericSaveController.Instance.getBoolVar(idName + "PartSysPlaying")) {
		      saveGenericObj.partSys.Play();
            }
        }
	}
}
