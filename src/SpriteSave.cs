/*
 * Saves a sprite's enabled flag, alpha, scale and current sprite name, and restores each group
 * when its key exists.
 */
using UnityEngine;

public class SpriteSave : SaveType {
	
	public SpriteSave() {}
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "spEnabled", saveGenericObj.sprite.enabled);
        GenericSaveController.Instance.newFloatVar(idName + "alphaVal", saveGenericObj.sprite.spriteColor.a);
        GenericSaveController.Instance.newVector2Var(idName + "sprScale", saveGenericObj.sprite.scale);
	    // CurrentSpriteName is stored as it is, including names with the NOATLAS_ prefix that
	    // Restore skips.
	    GenericSaveController.Instance.newStringVar(idName + "sprName", saveGenericObj.sprite.CurrentSpriteName);
	}
	
	
	public override void Restore() {
	    if (GenericSaveController.Instance.CheckBoolDictionary(idName + "spEnabled")) {
            saveGenericObj.sprite.enabled = GenericSaveController.Instance.getBoolVar(idName + "spEnabled");
        }
	    // The scale key also guards the alpha, which Save writes alongside it; only alpha is
	    // replaced, and the current red, green and blue are kept.
	    if (GenericSaveController.Instance.CheckVector2Dictionary(idName + "sprScale")) {
            saveGenericObj.sprite.scale = GenericSaveController.Instance.getVector2Var(idName + "sprScale");
            Color col = saveGenericObj.sprite.spriteColor;
            col = new Color(col.r, col.g, col.b, GenericSaveController.Instance.getFloatVar(idName + "alphaVal"));
            saveGenericObj.sprite.spriteColor = col;
        }
        if (GenericSaveController.Instance.CheckStringDictionary(idName + "sprName")) {
            string spriteName = GenericSaveController.Instance.getStringVar(idName + "sprName");
            // Names starting with "NOATLAS_" are skipped, so the sprite keeps whatever it shows
            // now.
            if (!spriteName.StartsWith("NOATLAS_"))
	           saveGenericObj.sprite.SetSprite(spriteName);
        }
	}
}
