/*
 * Corridor state set when the explosion sequence exits. It allows saving, hands control to Bik
 * with his own starting inventory and disables Ammut. It then sets camera limits and puts the air
 * duct and fallen rubble blockers on the grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_SwitchToBikInCorridor : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "SwitchToBikInCorridor";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {

        yield return null;
        AO.Instance.SwitchPlayerControl("Bik");
        Inventory.Instance.addinvSTART("gameboy, woodpiece, coins, toothbrush, bugspray, flashlight, unsharpknife");
        AO.DisableCharacter("Ammut");

        AO.Instance.SetNewCameraFollowConstraints(1630f, 774, 2000, -200f, true);

        AO.EnableGridObstacle("AirDuctBlocker");

        AO.EnableGridObstacle("FallenRubbleGridBlocker");



    }




}
