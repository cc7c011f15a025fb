/*
 * Saves an Interactor component's walk and move-to-point settings, object state, tag, enabled flag
 * and the enabled flag of its collider, and restores them one key at a time. ExtraSetup reads
 * gameObj, which only SetupNonGeneric sets, so that setup must run first. It may then replace
 * idName with the Interactor's UniqueSaveName, so the keys no longer depend on the object's name.
 * Collider state goes under one of two keys, depending on whether a BoxCollider is present.
 */
using UnityEngine;

public class InteractorSave : SaveType {
    Interactor interactorScript;

	public InteractorSave() {}
    
    public override void ExtraSetup() {
        interactorScript = gameObj.GetComponent<Interactor>();
        // With UniqueSaveName "Gate", keys become "Gate_Interactor_" plus a suffix, instead of the
        // object name plus "_InteractorSave_".
        if (interactorScript.UniqueSaveName != string.Empty) {
            idName = interactorScript.UniqueSaveName + "_Interactor_";
        }
    }
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "overrideWalk-Interactor", interactorScript.overrideWalk);
        GenericSaveController.Instance.newVector3Var(idName + "moveToPoint-Interactor", interactorScript.moveToPoint);
        GenericSaveController.Instance.newBoolVar(idName + "overrideMoveToPt", interactorScript.overrideMoveToPoint);
        GenericSaveController.Instance.newBoolVar(idName + "MoveToPTExact", interactorScript.moveToPointExact);
        GenericSaveController.Instance.newIntVar(idName + "STATE-Interactor", interactorScript.objectState);
        GenericSaveController.Instance.newStringVar(idName + "TAG-Interactor", interactorScript.tag);

        GenericSaveController.Instance.newBoolVar(idName + "InteractorEnabled", interactorScript.enabled);


        // A BoxCollider takes precedence; otherwise the object's generic collider is saved under a
        // separate key.
        if (interactorScript.GetComponent<BoxCollider>()) {
          GenericSaveController.Instance.newBoolVar(idName + "InteractorBoxCol", interactorScript.GetComponent<BoxCollider>().enabled);
        }
        else {
          GenericSaveController.Instance.newBoolVar(idName + "InteractorCol", interactorScript.collider.enabled);
        }
	}
	
	public override void Restore() {
	    if (GenericSaveController.Instance.CheckBoolDictionary(idName + "overrideWalk-Interactor")) {
            interactorScript.overrideWalk = GenericSaveController.Instance.getBoolVar(idName + "overrideWalk-Interactor");
        }
        // The stored point is applied only when the Interactor's saveMoveToPoint is set, although
        // Save writes it either way.
        if (interactorScript.saveMoveToPoint) {
            if (GenericSaveController.Instance.CheckVector3Dictionary(idName + "moveToPoint-Interactor")) {
                interactorScript.moveToPoint = GenericSaveController.Instance.getVector3Var(idName + "moveToPoint-Interactor");
            }
        }
        // Logs the stored point for one specific object, a Vent under OfficeWithRepairMan; it
        // changes no state.
        if (interactorScript.name == "Vent"
            && interactorScript.transform.parent.name == "OfficeWithRepairMan"
            && GenericSaveController.Instance.CheckVector3Dictionary(idName + "moveToPoint-Interactor"))
            Debug.Log(GenericSaveController.Instance.getVector3Var(idName + "moveToPoint-Interactor"));
        if (GenericSaveController.Instance.CheckBoolDictionary(idName + "overrideMoveToPt")) {
            interactorScript.overrideMoveToPoint = GenericSaveController.Instance.getBoolVar(idName + "overrideMoveToPt");
        }
        if (GenericSaveController.Instance.CheckBoolDictionary(idName + "MoveToPTExact")) {
            interactorScript.moveToPointExact = GenericSaveController.Instance.getBoolVar(idName + "MoveToPTExact");
        }
        if (GenericSaveController.Instance.CheckIntDictionary(idName + "STATE-Interactor")) {
            interactorScript.objectState = GenericSaveController.Instance.getIntVar(idName + "STATE-Interactor");
        }
        if (GenericSaveController.Instance.CheckStringDictionary(idName + "TAG-Interactor")) {
            // The saved string is assigned straight back as the tag, so it has to still be a tag
            // defined in the project, since Unity rejects unknown tags.
            interactorScript.tag = GenericSaveController.Instance.getStringVar(idName + "TAG-Interactor");
        }
        if (GenericSaveController.Instance.CheckBoolDictionary(idName + "InteractorEnabled")) {
            interactorScript.enabled = GenericSaveController.Instance.getBoolVar(idName + "InteractorEnabled");
        }

        // The collider is left alone when the object also has a SaveGeneric, and the key read
        // matches the one Save chose by the same BoxCollider test.
        if (interactorScript.GetComponent<BoxCollider>()) {
            if (!interactorScript.GetComponent<SaveGeneric>() && GenericSaveController.Instance.CheckBoolDictionary(idName + "InteractorBoxCol")) {
              interactorScript.GetComponent<BoxCollider>().enabled = GenericSaveController.Instance.getBoolVar(idName + "InteractorBoxCol");
            }
        }
        else {
            if (!interactorScript.GetComponent<SaveGeneric>() && GenericSaveController.Instance.CheckBoolDictionary(idName + "InteractorCol")) {
              interactorScript.collider.enabled = GenericSaveController.Instance.getBoolVar(idName + "InteractorCol");
            }
        }
	}
}
