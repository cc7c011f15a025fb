/*
 * State whose setup only turns saving back on; ImplementState just waits one frame.
 */
using UnityEngine;
using System.Collections;

public class State_CampScene_GoAfterHex : DefaultSceneStateClass
{

    public override void SetupState()
    {
        stateName = "GoAfterHex";
        SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;

    }
}
