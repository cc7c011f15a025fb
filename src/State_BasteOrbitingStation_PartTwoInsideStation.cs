/*
 * Part two state that allows saving, gives control to Ammut and warps Ammut and Bik close
 * together. After one frame it turns both right and sets camera limits. It moves Baste to x 600
 * and, unless a save was loaded, starts the part two opening sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_PartTwoInsideStation : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "PartTwoInsideStation";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;
        AO.Instance.SwitchPlayerControl("Ammut");
        AO.WarpMoveGlobalPlayerCharacter(new Vector2(1190f,-132f));
        AO.WarpMoveGlobalAICharacter("Bik", new Vector2(1200F,-116F));
        yield return null;
        AO.Instance.Face("Bik",AO.FacingDir.Right);
        AO.Instance.Face("Ammut", AO.FacingDir.Right);
        AO.Instance.SetNewCameraFollowConstraints(1630f, 774, 2000, -200f, true);


            
        // Only x changes, and Baste keeps its current y and z.
        Transform baste = GameObject.Find("Baste").transform;
        baste.transform.position = new Vector3(600, baste.position.y, baste.position.z);

            
        
        if (!SaveSystemV1.Instance.saveLoaded)
        {
            SequenceController.Instance.StartSequence("beginparttwo");

        }


    }


}
