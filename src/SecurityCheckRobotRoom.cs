/*
 * On exit, starts CheckIfSecurityRoomClear. The check coroutine itself only yields one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SecurityCheckRobotRoom : DefaultEventSequence
{

    private IEnumerator check()
    {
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
