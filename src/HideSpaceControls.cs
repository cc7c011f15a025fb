/*
 * Shows and hides the flight HUD under this object, reached through Instance, which is set only
 * while the object is enabled. Hiding moves it to local x 2000 and turns the TargetReticle child
 * off; the radar variants also toggle the points of the RadarSystem child.
 */
using UnityEngine;

public class HideSpaceControls : MonoBehaviour
{

    private static HideSpaceControls instance = null;           //referenced by the following property:
    public static HideSpaceControls Instance                //this improves object coupling!
    {
        get
        {
            return instance;
        }
    }

    void OnEnable()
    {
        instance = this;
    }

    void OnDisable()
    {
        instance = null;
    }


    public void HideControls()
    {
        // The object stays enabled while hidden, so Instance keeps working for the later Show
        // call.
        transform.localPosition = new Vector3(2000, 0, 0);
        transform.Find("TargetReticle").GetComponent<TargetReticle>().TurnOffReticle();
    }

    public void HideControlsANDRadar()
    {
        HideControls();
        transform.Find("RadarSystem").GetComponent<RadarControl>().HideRadarPoints(true);
    }


    public void ShowControls()
    {
        transform.localPosition = Vector3.zero;
        transform.Find("TargetReticle").GetComponent<TargetReticle>().TurnOnReticle();
    }

    public void ShowControlsAndRadar()
    {
        ShowControls();
        transform.Find("RadarSystem").GetComponent<RadarControl>().HideRadarPoints(false);
    }
}
