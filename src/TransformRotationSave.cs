/*
 * Saves the transform's local Euler angles and writes them back on Restore, so the rotation is
 * relative to whatever parent the object has at that time.
 */
using UnityEngine;

public class TransformRotationSave : SaveType {
	
	public TransformRotationSave() {}
	
	public override void Save() {
		GenericSaveController.Instance.newVector3Var(idName + "localRotation", saveGenericObj.trans.localEulerAngles);
	}
	
	public override void Restore() {
		if(GenericSaveController.Instance.CheckVector3Dictionary(idName + "localRotation")) {
			saveGenericObj.trans.localEulerAngles = GenericSaveController.Instance.getVector3Var(idName + "localRotation");
		}
	}
}
