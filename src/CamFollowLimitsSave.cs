/*
 * Saves a CamFollowLimits component's activated flag and active area name, plus the global
 * clipping flag from ClippingPlanesController. On Restore it reapplies that area only when the
 * saved flag says it was activated.
 */
using UnityEngine;

public class CamFollowLimitsSave : SaveType {
    CamFollowLimits camLimitScript;
	
	public CamFollowLimitsSave() {}
	
	/// <summary>
	/// gameObj is set only by SetupNonGeneric, so that call has to come before this one.
	/// </summary>
	public override void ExtraSetup() {
		camLimitScript = gameObj.GetComponent<CamFollowLimits>();
	}
	
	public override void Save() {
        GenericSaveController.Instance.newBoolVar(idName + "activated", camLimitScript._activated);
        GenericSaveController.Instance.newStringVar(idName + "ActiveArea", camLimitScript._activeArea);
        GenericSaveController.Instance.newBoolVar(idName + "ClippingsActive", ClippingPlanesController.Instance.clippingActive);
	}
	
	public override void Restore() {
	  if (GenericSaveController.Instance.CheckBoolDictionary(idName + "activated")) {
          bool activated = GenericSaveController.Instance.getBoolVar(idName + "activated");
          string activeArea = GenericSaveController.Instance.getStringVar(idName + "ActiveArea");
          // Saves that lack the clipping key fall back to clipping on.
          bool clippingActive = true;
          if (GenericSaveController.Instance.CheckBoolDictionary(idName + "ClippingsActive")) {
              clippingActive = GenericSaveController.Instance.getBoolVar(idName + "ClippingsActive");
          }
          // A saved false changes nothing, and the current constraints stay.
          if (activated) {
              camLimitScript.DirectlySetNewCameraContraints(activeArea, clippingActive);
          }
	   }
	}
}
