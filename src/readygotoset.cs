/*
 * Fades the screen and music out and switches from the 2D camera to the exterior ship camera. It
 * then plays the jump, and after another fade, the approach to SETBig with the reversed jump
 * sound. AfterExit loads SETCityTwo with BossCutSceneRevealingPlans.
 */
using UnityEngine;
using System.Collections;

public class readygotoset : DefaultEventSequence {
	
	
	IEnumerator cutscene()
	{
		AO.Instance.FadeOut(2f);
		AO.Instance.FadeOutBackgroundMusic(2f);
		AO.Instance.FadeOutBackgroundMusicTwo(2f);
		// Waits one second longer than the 2-second fades so they finish before the camera switch.
		yield return new WaitForSeconds(3f);
		AO.camera2d.enabled = false;
		AO.Instance.FadeIn(2f);
		AO.Instance.ChangeBackgroundMusic("Music/BriberioPositiveJump");

		GameObject.Find("BriberioExterior").animation.Play("BriberioJumpMovement");
		GameObject shipCam = GameObject.Find("ExteriorShipCamera");
		shipCam.animation.Play("BriberioJumpCamera");

		BriberioFunctions.EnableExteriorShipCam();
		yield return new WaitForSeconds(16f);
		AO.Instance.FadeOut(5f);
		// Nine seconds covers the 5-second fade-out plus four seconds held at black.
		yield return new WaitForSeconds(9f);
        AO.Instance.FadeIn(2f);
        AO.PlayAudioClipReverse("Sounds/BriberioJumpSound", 0.4f);
		GameObject.Find("SETBig").GetComponent<SpriteTranslator>().enabled = true;
		GameObject.Find("BriberioExterior").animation.Play("BriberioBasteApproach");
		shipCam.animation.Play("BriberioBasteApproachCamera");
		yield return new WaitForSeconds(9f);
		AO.Instance.FadeOutBackgroundMusic(7f);
		AO.Instance.FadeOut(4f);
		// Gives the 4-second fade-out time to finish before AfterExit loads the next level.
		yield return new WaitForSeconds(9f);
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
    {
        yield return null;
    }
	
	public override void AfterExit()
	{
		AO.MouseWaitIcon(true);
		AO.LoadNewLevel("SETCityTwo", "BossCutSceneRevealingPlans");
	}
}
