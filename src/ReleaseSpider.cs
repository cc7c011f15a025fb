/*
 * Stops the sequence when it was triggered from a vent outside the SecurityRoom. Otherwise it sets
 * guardScaredByScrate and, on exit, starts CheckIfSecurityRoomClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReleaseSpider : DefaultEventSequence
{

    private IEnumerator checkifsecroom()
    {
        yield return null;

        // Checks the vent's parent name. A Vent under Armory calls StopSequence, while one under
        // SecurityRoom goes on. Any object not named Vent also goes on.
        if (InteractionDialogue.activeObject.name == "Vent" && InteractionDialogue.activeObject.transform.parent.name != "SecurityRoom")
        {
            SequenceController.Instance.StopSequence();
        }

      }

    private IEnumerator checkroomclear()
    {
        ObjectstatesSETCityTwo.Instance.guardScaredByScrate = true;
        yield return null;
      
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        SequenceController.Instance.StartSequence("CheckIfSecurityRoomClear");
    }
}
