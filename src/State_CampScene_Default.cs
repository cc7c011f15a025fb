/*
 * Starting state for the camp scene with the intro. It hands control to Bik, shows the wait cursor
 * and adds coins to the starting inventory. It fixes the camera at a preset point with follow off,
 * plays the MainLogo animation and both music tracks, and marks the player as in camp.
 * AfterStateLoad then starts the IntroScrolldown sequence.
 */
using UnityEngine;
using System.Collections;

public class State_CampScene_Default : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "Default";
	}
	
	public override IEnumerator ImplementState ()
	{
		AO.Instance.SwitchPlayerControl (AO.Players.Bik);
		AO.MouseWaitIcon (true);
		Inventory.Instance.addinvSTART ("coins");
		CameraZoom.Instance.SetCamera2DZoomeLevel (CameraZoom.CameraZoomLevels.regular);
		AO.Instance.DisableCameraFollow ();
		AO.WarpMoveGlobal ("Main Camera", new Vector3 (724, 387.89f, 1259));
		yield return null;
		SpriteTranslator mainLogo = GameObject.Find ("MainLogo").GetComponent<SpriteTranslator> ();
		mainLogo.animation.Play ("MainLogo");

		// Screens narrower than 1.6 get a half-size logo: 4:3 is 1.33 and is scaled down, while
		// 16:9 is 1.78 and keeps the default scale.
		if (AO.pCam.aspect < 1.6)
		{
			mainLogo.scale = new Vector2(.5f,.5f);
		}
		BackgroundMusic.Instance.ChangeBackgroundMusic ("Music/MainThemeTest1");
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo ("Music/ForestThemeTest1", 0);

		AO.TurnOffTriggerCollider ("BlockCampAreaInteractions");
		Objectstates.Instance.incamp = true;
		yield return null;

		// The end-of-demo blocking collider is turned on only in demo mode.
		if (GlobalVariablesHolder.demoMode)
			AO.TurnOnTriggerCollider ("BlockInterEndDemo");
	}

	public override void AfterStateLoad()
	{
		SequenceController.Instance.StartSequence ("IntroScrolldown");

	}
}
