/*
 * Pairs one tracked transform with a freshly spawned radar blip. The constructor loads the
 * RadarPoint prefab from Resources, parents it under the given object at zero local offset and
 * rotation, and hands it both cameras and the target.
 */
using System;
using UnityEngine;
 
public class RadarTarget
{ 
    public RadarTarget(RadarControl.TargetType tgType, Transform tgTrans, GameObject parentObject, Camera pCam, Camera rCam, string targName)
    {
        GameObject radarPointGo = UnityEngine.Object.Instantiate(Resources.Load("PreFabs/Space Objects/Radar/RadarPoint")) as GameObject;
        radarPointGo.transform.parent = parentObject.transform;
        radarPointGo.transform.localPosition = Vector3.zero;
        radarPointGo.transform.localEulerAngles = Vector3.zero;

        targetType = tgType;
        targetTrans = tgTrans;
        targetName = targName;

        radarPoint = radarPointGo.GetComponent<RadarPoint>();
        // pCam projects the target to the screen; rCam turns that screen point back into the
        // blip's position.
        radarPoint.SetupRadarPoint(pCam,rCam,targetTrans,targetType);
    }

    public RadarPoint radarPoint;

    public RadarControl.TargetType targetType { get; private set; }
    public Transform targetTrans { get; private set; }

    public string targetName { get; private set; }
}
