/*
 * Moves a marker along the TLLongLine sprite to show progress through the ChaseArea timeline,
 * updating every half second while running.
 */
using UnityEngine;
using System.Collections;

public class ChaseSeqDistanceMeter : MonoBehaviour 
{
    ChaseSequenceMainTimeLine timeLine;
    Transform currentLocMarker;
    float endPos;
    float beginPos;


    // Use this for initialization
    void Start () 
	{
        timeLine = GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>();
        currentLocMarker = transform.Find("TLLongLine/TLCurrentLoc");
    }


    public void StartMeter()
    {
        var lineTrans = transform.Find("TLLongLine");
        // The track starts 7 units right of the line's position and ends 30 units short of its
        // width past that start; both ends are measured when StartMeter is called.
        beginPos = lineTrans.position.x+7;
        endPos = beginPos + lineTrans.GetComponent<SpriteTranslator>().width - 30;
        
        StartCoroutine("UpdateMeter");
    }

    public void StopMeter()
    {
        StopCoroutine("UpdateMeter");
    }

    IEnumerator UpdateMeter()
    {
        float currentPos = currentLocMarker.position.x;

        while (enabled)
        {
            // Time left is mapped from the range TotalTime to 0 onto the track, and x is rounded
            // to whole units.
            currentPos = AO.ConvertScale(timeLine.TimeLeft, timeLine.TotalTime, 0, beginPos, endPos);
            currentLocMarker.position = new Vector3(Mathf.Round(currentPos), currentLocMarker.position.y, currentLocMarker.position.z);

            yield return new WaitForSeconds(.5f);
        }
    }
}
