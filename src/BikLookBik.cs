/*
 * After this event sequence exits, builds the name of a follow-up sequence from the
 * ObjectstatesSETCityTwo state and starts it. Later checks override earlier ones, so the
 * boss-fight state wins over room or vent, and two room names get special variants.
 */
using UnityEngine;
using System.Collections;

public class BikLookBik : DefaultEventSequence
{


    private IEnumerator decide()
    {

        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        string seq = string.Empty;

        if (!ObjectstatesSETCityTwo.Instance.Invents)
        {

             // InRoom is appended as it stands, so "SecurityRoom" gives "LookBikSecurityRoom".
             seq = "LookBik" + ObjectstatesSETCityTwo.Instance.InRoom;
            
        }
        else {
            seq = "LookBikInVents";
        }
        if (ObjectstatesSETCityTwo.Instance.EndSequenceTriggered)
        {
            if (GameObject.Find("BossWithWeapon").GetComponent<SpriteTranslator>().enabled)
            {
                seq = "LookBikBossFight";
            }
            else
            {
                seq = "LookBikBossFightOver";
            }
           
        }
        // Both room variants test the name built above, so they never apply during the boss fight.
        // The spider-room variant is used while the worker's discovery check is enabled.
        if (seq == "LookBikSpiderRoom" && GameObject.Find("SetOfficeWorkerScrateRoom").GetComponent<ScrateRoomDiscoveredCheck>().enabled)
        {
            seq = "LookBikSpiderRoomWithGuy";
        }
        if (seq == "LookBikSecurityRoom" && AO.GetObjectState("SecurityRoomMonitors")>=3)
        {
            seq = "LookBikSecurityRoomAfterShutDown";
        }
        

        SequenceController.Instance.StartSequence(seq);
    }

}
