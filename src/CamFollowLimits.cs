/*
 * Keeps named camera areas, each with follow bounds, a fixed camera position and a zoom level, and
 * applies one on request. DirectlySetNewCameraContraints looks up an area, which also sets its
 * zoom, then sends its bounds to AO, switches clipping planes on or off, and records it as the
 * active area. When save is set, Start registers a CamFollowLimitsSave under the object's name
 * plus "CamFollowLimits".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One entry of LimitAreas, matched by AreaName; a limit whose four values are all zero means the
/// area has no follow bounds.
/// </summary>
[Serializable]
public class CameraFollowLimitArea
{
	public string AreaName;
	public CameraFollowLimit limitCoords;
	public Vector2 nonFollowCameraPosition;
    public CameraZoom.CameraZoomLevels CameraZoomLevel = CameraZoom.CameraZoomLevels.regular;
}

public class CamFollowLimits : MonoBehaviour
{
	public CameraFollowLimitArea[] LimitAreas;
	public bool save;

	/// <summary>
	/// The last area applied. SetNotActive clears only the activated flag and keeps this name.
	/// </summary>
	string activeArea = string.Empty;
    bool activated;

    GenericSaveController.RegesteredSaveObject newSaveObj;

    List<SaveType> saveTypes = new List<SaveType>();
    
    public string _activeArea
    {
        get { return activeArea; }
    }

    public bool _activated
    {
        get { return activated; }
    }

    void Start()
    {
        if (save)
        {
            SaveType camLimitSaveTypes = new CamFollowLimitsSave();
            camLimitSaveTypes.SetupNonGeneric(gameObject);
            camLimitSaveTypes.ExtraSetup();
            saveTypes.Add(camLimitSaveTypes);
            newSaveObj = new GenericSaveController.RegesteredSaveObject(saveTypes, name + "CamFollowLimits", gameObject);
            GenericSaveController.Instance.RegesterGameObjectSave(newSaveObj, true); 
        }
    }

    public CameraFollowLimit GetCamFollowLimitForArea(string areaName)
	{

		foreach ( CameraFollowLimitArea rg in LimitAreas)
		{
			// If names repeat, the first match wins; a match also sets the camera zoom as a side
			// effect.
			if(rg.AreaName == areaName)
			{
			    CameraZoom.Instance.SetCamera2DZoomeLevel(rg.CameraZoomLevel);
                return rg.limitCoords;
			}
		}
		// An unknown name is logged and yields an all-zero limit, which
		// DirectlySetNewCameraContraints then treats as no constraints.
		Debug.Log("ERROR " + areaName + " Not found!");
		return new CameraFollowLimit(0, 0, 0, 0);
	}

	public void DirectlySetNewCameraContraints(string areaName, bool clipping)
	{
	    CameraFollowLimit cfl = GetCamFollowLimitForArea(areaName);
	    
        bool doConstraints = true;
        // Only the all-zero case turns constraints off; an area with even one nonzero side stays
        // constrained.
        if (cfl.LeftMax == 0 && cfl.RightMax == 0 && cfl.TopMax == 0 && cfl.BottomMax == 0)
		    doConstraints = false;
		
		AO.Instance.SetNewCameraFollowConstraints(cfl.RightMax, cfl.LeftMax, cfl.TopMax, cfl.BottomMax, doConstraints);

        if (clipping)
			ClippingPlanesController.Instance.MatchCamFollowLimits();
		else
            ClippingPlanesController.Instance.DisableClippings();

	    SetActiveArea(areaName);
	}

	public void SetActiveArea(string areaName)
	{
		activeArea = areaName;
        activated = true;
	}

    public void SetNotActive()
    {
        activated = false;
    }
}
