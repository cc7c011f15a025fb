/*
 * Saves a camFollow component's enabled and limit flags and its four edge limits, and writes them
 * back on Restore.
 */
using UnityEngine;

public class CamFollowSave : SaveType {
	
	public CamFollowSave() {}
	
	
	/// <summary>
	/// Each value goes under idName plus a fixed suffix; for example, an object named Cam with no
	/// UniqueSaveID gives the key Cam_CamFollowSave_RightLimit.
	/// </summary>
	public override void Save() {
	   GenericSaveController.Instance.newBoolVar(idName + "CamFollowEnabled", saveGenericObj.camFollow.enabled);
       GenericSaveController.Instance.newBoolVar(idName + "CamFollowLimitEnabled", saveGenericObj.camFollow.limit);
       GenericSaveController.Instance.newFloatVar(idName + "RightLimit", saveGenericObj.camFollow.RightMax);
	   GenericSaveController.Instance.newFloatVar(idName + "LeftLimit", saveGenericObj.camFollow.LeftMax);
       GenericSaveController.Instance.newFloatVar(idName + "TopLimit", saveGenericObj.camFollow.TopMax);
	   GenericSaveController.Instance.newFloatVar(idName + "BottomLimit", saveGenericObj.camFollow.BottomMax);
	}
	
	public override void Restore() {
	   // Only the enabled key is checked, and the limit flag is read whenever it is present, since
	   // Save writes both together.
	   if (GenericSaveController.Instance.CheckBoolDictionary(idName + "CamFollowEnabled")) {
            saveGenericObj.camFollow.enabled = GenericSaveController.Instance.getBoolVar(idName + "CamFollowEnabled");
            saveGenericObj.camFollow.limit = GenericSaveController.Instance.getBoolVar(idName + "CamFollowLimitEnabled");
            // Likewise, the RightLimit key stands for all four limits, which Save writes as one
            // group.
            if (GenericSaveController.Instance.CheckFloatDictionary(idName + "RightLimit")) {
                saveGenericObj.camFollow.RightMax = GenericSaveController.Instance.getFloatVar(idName + "RightLimit");
	            saveGenericObj.camFollow.LeftMax = GenericSaveController.Instance.getFloatVar(idName + "LeftLimit");
                saveGenericObj.camFollow.TopMax = GenericSaveController.Instance.getFloatVar(idName + "TopLimit");
	            saveGenericObj.camFollow.BottomMax = GenericSaveController.Instance.getFloatVar(idName + "BottomLimit");
            }	
        }
	}
}
