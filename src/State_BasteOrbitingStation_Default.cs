/*
 * Default station state that allows saving, gives control to Ammut with a starting inventory and
 * sets camera limits. It places Bik and Ammut facing right, with Bik following Ammut, and turns
 * the guard to face top. On a fresh start rather than a loaded save, it also deactivates four
 * dialogue questions and sets the station music, and AfterStateLoad starts the intro dialogue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_Default : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "Default";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        AO.Instance.SwitchPlayerControl("Ammut");

        Inventory.Instance.addinvSTART("mop, blaster, metalTray");

        AO.Instance.SetNewCameraFollowConstraints(442f, -442f, 1000f, -186f, true);
        AO.WarpMoveGlobalAICharacter("Bik", new Vector2(-412, -112));
        AO.Instance.Face("Bik", AO.FacingDir.Right);

        AO.WarpMoveGlobalPlayerCharacter(new Vector2(-411, -77));
        AO.Instance.Face("Ammut", AO.FacingDir.Right);
        AO.Instance.Follow("Bik", "Ammut");

        AO.Instance.Face("BasteGuard1",AO.FacingDir.Top);
        
        

        // Skipped when a save was loaded, so these questions and the music are only set up on a
        // fresh start.
        if (!SaveSystemV1.Instance.saveLoaded)
        {
            AO.dialoguebox.DeactivateQuestion("excited");

            AO.dialoguebox.DeactivateQuestion("goldcard");
            AO.dialoguebox.DeactivateQuestion("goldcardAlien");
            AO.dialoguebox.DeactivateQuestion("goldcardAlienNO");

            AO.Instance.ChangeBackgroundMusic("Music/BasteOrbitingSpaceStation");
        }

        yield return null;

    }

    public override void AfterStateLoad()
    {


        if (!SaveSystemV1.Instance.saveLoaded)
        {

            SequenceController.Instance.StartSequence("introdialogue");

        }


    }






}
