/*
 * Saves the current sprite animation name only while an animation is playing, and on Restore
 * replays it unless the object's aiFollow is moving.
 */
using UnityEngine;

public class SpriteAniSave : SaveType {   
	
	public SpriteAniSave() {}
	
	
	
	public override void Save() {
        // Nothing is written while the animation is idle, so Restore finds no key and leaves the
        // animation as it is.
        if (saveGenericObj.spriteAni.IsPlaying()) {
            GenericSaveController.Instance.newBoolVar(idName + "spriteAniPlaying", true);
            GenericSaveController.Instance.newStringVar(idName + "spriteAniCurrentlyPlaying", saveGenericObj.spriteAni.GetCurrentAnimationName());
        }
	}
	
	public override void Restore() {
        // A moving follower returns here, before any animation is applied.
        if (saveGenericObj.aiFollow.moving) {
            return;
        }
	    else if (GenericSaveController.Instance.CheckBoolDictionary(idName + "spriteAniPlaying")) {
            if (GenericSaveController.Instance.getBoolVar(idName + "spriteAniPlaying")) {
                if (GenericSaveController.Instance.CheckStringDictionary(idName + "spriteAniCurrentlyPlaying")) { 
                    saveGenericObj.spriteAni.PlayAnim(GenericSaveController.Instance.getStringVar(idName + "spriteAniCurrentlyPlaying"));
                }
            }
	    }
	}
}
