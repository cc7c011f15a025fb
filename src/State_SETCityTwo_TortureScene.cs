using UnityEngine;
using System.Collections;

public class State_SETCityTwo_TortureScene : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "TortureScene";
		// Saving is blocked for the whole torture scene.
		SaveSystemV1.Instance.SetAllowSaving (false);
	}
	
	public override IEnumerator ImplementState()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl(AO.Players.Bik);
		yield return null;
		AO.Instance.DisableCameraFollow();

		//Play animation
		GameObject.Find("TorturedBaste").GetComponent<SpriteAnimationTranslator>().PlayAnim("TorturedAlienAni");
		yield return null;
		//Consider the right position of the camera before panning to avoid jarring pan
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regularPlus);
		// The camera's left edge lands at x 6280 (6334-54) and its bottom edge at z -166, with no
		// travel time.
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(CameraZoom.getLeftXPos(6334-54), CameraZoom.getBottomZPos(-166)), 0));
		AO.WarpMoveGlobalAICharacter("Boss",new Vector2(6306,-140));
		yield return null;
		AO.Instance.Face("Boss",AO.FacingDir.Left);

		//Get right view of screen estimate
		float rightOfScreen = AO.camera2d.ViewportToWorldPoint(new Vector3(1,1,1)).x;
		// When the right edge is at or before 6667 (6631+36), the guard and alien are pulled in to
		// stay on screen, at 10 and 54 units inside that edge.
		if(rightOfScreen <= 6631+36){
			AO.WarpMoveGlobal("GuardWithTaser", new Vector3(rightOfScreen-10,2,-150));
			AO.WarpMoveGlobal("TorturedBaste", new Vector3(rightOfScreen-54,2,-147));
		}
		
		AO.TurnOnSprite("TorturedBaste");
		AO.TurnOnSprite("GuardWithTaser");
		ScanLines.Instance.StartScan();
	}
	
	public override void AfterStateLoad()
	{//Called by loadArea1, and the state change sequence, after the state has been implemented, after the fade in has occured. So this is guaranteed to occur once per scene load.
		SequenceController.Instance.StartSequence("BossTorture");
	}
}
