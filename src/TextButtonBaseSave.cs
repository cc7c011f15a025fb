/*
 * Saves whether a TextButtonBase is hidden; Restore calls Align only for a button saved as visible
 * and treats a missing key as hidden.
 */
using UnityEngine;

public class TextButtonBaseSave : SaveType {
    TextButtonBase button;
	
	public TextButtonBaseSave() {}
	
	/// <summary>
	/// gameObj comes from SetupNonGeneric, which must run before this.
	/// </summary>
	public override void ExtraSetup() {
        button = gameObj.GetComponent<TextButtonBase>();
	}
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "buttonHidden", button.hidden);
	}
	
	public override void Restore() {
        bool isHidden = true;
        if (GenericSaveController.Instance.CheckBoolDictionary(idName + "buttonHidden")) {
            isHidden = GenericSaveController.Instance.getBoolVar(idName + "buttonHidden");
        }

        if (!isHidden) {
            button.Align();
        }
	}
}
