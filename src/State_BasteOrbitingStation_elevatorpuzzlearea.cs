/*
 * Elevator puzzle area state that allows saving, warps the player and moves Baste to x 900. It
 * also sets camera limits, disables two sales bots and enables Talandra.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_elevatorpuzzlearea : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "elevatorpuzzlearea";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {

        yield return null;
        AO.WarpMoveGlobalPlayerCharacter(new Vector2(2199f, -145f));

        Transform baste = GameObject.Find("Baste").transform;
        baste.transform.position = new Vector3(900, baste.position.y, baste.position.z);

        AO.Instance.SetNewCameraFollowConstraints(2789f,2159f,2000,-201f, true);


        AO.DisableCharacter("SalesBot2");
        AO.DisableCharacter("SalesBot3");
        AO.EnableCharacter("Talandra");
        // Talandra is warped and rotated here only until enteredMaintanenceBikFirstTime is set;
        // after that her position is left as it is.
        if (!ObjectstatesBasteOrbitingStation.Instance.enteredMaintanenceBikFirstTime)
        {
            AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(2355, -674));
            GameObject.Find("Talandra").transform.localEulerAngles = new Vector3(90, 90, 0);
        }
        

    }


    

}
