/*
 * Saves the local position and the parent's name, with "NOPARENT" marking a root object, and on
 * Restore reparents the object before setting its position.
 */
using UnityEngine;

public class TransformSave : SaveType {
	
	public TransformSave() {}
	
	public override void Save() {
        GenericSaveController.Instance.newVector3Var(idName + "TransformLocalPos", saveGenericObj.trans.localPosition);

        if (saveGenericObj.trans.parent != null) {
            GenericSaveController.Instance.newStringVar(idName + "TransformParentName", saveGenericObj.trans.parent.name);
        }
        else {
            GenericSaveController.Instance.newStringVar(idName + "TransformParentName", "NOPARENT");
        }
	}
	
	/// <summary>
	/// Reparenting comes first because localPosition is relative to the parent; setting it earlier
	/// would place the object against the old parent.
	/// </summary>
	public override void Restore() {
        if (GenericSaveController.Instance.CheckStringDictionary(idName + "TransformParentName")) {
            string parName = GenericSaveController.Instance.getStringVar(idName + "TransformParentName");
            if (parName != "NOPARENT") {
                // The parent is found by name through GameObject.Find, which returns an active
                // object with that name.
                saveGenericObj.trans.parent = GameObject.Find(parName).transform;
            }
            else {
                saveGenericObj.trans.parent = null;
            }
        }
        if (GenericSaveController.Instance.CheckVector3Dictionary(idName + "TransformLocalPos")) {
            saveGenericObj.trans.localPosition = GenericSaveController.Instance.getVector3Var(idName + "TransformLocalPos");
        }
	}
}
