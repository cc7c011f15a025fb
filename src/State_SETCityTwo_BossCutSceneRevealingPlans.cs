/*
 * Scene state that stages the boss reveal. SetupState names the state and allows saving.
 * ImplementState gives Bik control, waits for the camera to move onto the Boss, sets camera limits
 * and music, and places the Boss and a guard. AfterStateLoad then starts the cut-scene sequence.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityTwo_BossCutSceneRevealingPlans : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "BossCutSceneRevealingPlans";
		SaveSystemV1.Instance.SetAllowSaving (true);
	}
	
	public override IEnumerator ImplementState()
	{
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("Boss").transform, 0));
		AO.Instance.SetNewCameraFollowConstraints(6807, 6234, 180, -175, true);
		// Started without yield, so the music change runs alongside the remaining setup instead of
		// delaying it.
		StartCoroutine(AO.ChangeGlobalMusic("Music/SETIntro",1,2,true));
		AO.WarpMoveGlobalAICharacter("Boss",new Vector2(6325,-129));
		AO.WarpMoveGlobalAICharacter("SetSecurityGuard4",new Vector2(6731,-137));
		//Two Frames needed for correct warp... source of the problem is followings
		yield return null;
		// Facing is set after the frame yield so it applies to the characters in their warped
		// positions.
		AO.Instance.Face("Boss",AO.FacingDir.Left);
		AO.Instance.Face("SetSecurityGuard4",AO.FacingDir.Left);
	}


	public override void AfterStateLoad()
	{
		SequenceController.Instance.StartSequence("BossCutSceneBeforeArrivingOnSET");
	}
}
