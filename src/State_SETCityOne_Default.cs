/*
 * Opening scene state. It gives Ammut control along with the blaster and mop. On a fresh start it
 * moves the camera to the opening spot, plays StartRain to its end, then starts CarEntersAlley
 * with the exploration music.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityOne_Default : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "Default";
        SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        
        yield return null;
        AO.Instance.SwitchPlayerControl("Ammut");

        yield return null;
        
        Inventory.Instance.addinvSTART("blaster, mop");

        if (!SaveSystemV1.Instance.saveLoaded)
        {
            GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("FirstAlleyWay", true);

            yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("openingcampos").transform, 0f));
            
            SequenceController.Instance.StartSequence("StartRain");
            // ImplementState does not finish while any sequence is still running.
            while (SequenceController.Instance.sequenceRunning)
            {
                yield return null;
            }
        }

    }

    public override void AfterStateLoad()
    {
        if (!SaveSystemV1.Instance.saveLoaded)
        {
            SequenceController.Instance.StartSequence("CarEntersAlley");
            AO.Instance.ChangeBackgroundMusic("Music/SETCity1Explore");
        }
    }
}
