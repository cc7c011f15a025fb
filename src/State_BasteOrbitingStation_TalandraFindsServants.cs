/*
 * Gives control to Talandra and warps her. A frame later it sets her squatting sprite, the
 * player's rotation, camera limits and the indentured Baste facing left. After another frame that
 * character's kneeling animation plays. AfterStateLoad starts the finding sequence only when no
 * save was loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_TalandraFindsServants : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "TalandraFindsServants";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;
        AO.Instance.SwitchPlayerControl("Talandra");
        AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(3323f, -192f));
        yield return null;
        AO.ChangeSprite(GameObject.Find("Talandra"), "TalandraSquatBack");
        AO.player.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        AO.Instance.SetNewCameraFollowConstraints(3893f, 3002f, 140f, -206f, true);
        AO.Instance.Face("IndenturedBaste", AO.FacingDir.Left);

        yield return null;

        AO.Instance.PlaySpriteAnimation("IndenturedBaste", "BasteKneesAni");

    }


	public override void AfterStateLoad()
	{
		if (!SaveSystemV1.Instance.saveLoaded)
		{
			SequenceController.Instance.StartSequence("TalandraFindsSlaves");
	   
		}
	}


}
