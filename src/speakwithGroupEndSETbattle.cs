/*
 * Event sequence with two fade-covered scene changes and an ending that leaves the scene.
 * movetooutsideship and backatbriberio each fade out and wait 2.1 s so the 2-second fade
 * completes, then warp characters. A one-frame wait comes before their facing is set, and then the
 * view fades back in. SequenceEnd fades picture and music, sets the Briberio state, then loads
 * "Briberio".
 */
using UnityEngine;
using System.Collections;

public class speakwithGroupEndSETbattle : DefaultEventSequence{
	
	// Use this for initialization
	public speakwithGroupEndSETbattle(){
		
	}

	IEnumerator movetooutsideship(){
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.1f);
		AO.DisableCharacter("BasteFarmer");
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(-3082,-30));
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(-3029,-8));
		yield return null;
		
		AO.Instance.Face("Tatenen",AO.FacingDir.Right);
		AO.Instance.Face("Bik",AO.FacingDir.Bottom);

		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(-237,0));
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(-197,0));
		yield return null;
		AO.Instance.Face("Ammut",AO.FacingDir.Top);
		AO.Instance.Face("Talandra",AO.FacingDir.Top);
		// The camera target switch is awaited before the fade-in, so the view opens on Ammut.
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("Ammut").transform,0));
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(4);
	}

	IEnumerator backatbriberio(){
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.1f);
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(-3057,-53));
		AO.WarpMoveGlobalAICharacter("Talandra",new Vector2(-3012,-55));
		AO.WarpMoveGlobalAICharacter("BasteFarmer",new Vector2(-2988,-15));
		AO.EnableCharacter("BasteFarmer");
		yield return null;
		
		AO.Instance.Face("Ammut",AO.FacingDir.Top);
		AO.Instance.Face("Talandra",AO.FacingDir.Top);
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(3);
	}

	override public IEnumerator SequenceEnd(){
		AO.Instance.FadeOut(2);
		BackgroundMusic.Instance.FadeOutBackgroundMusic(3.5f);
		// The 4-second wait outlasts the 2-second fade and the 3.5-second music fade before the
		// state change and level load.
		yield return new WaitForSeconds(4);
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.BriberioPullAwayFromBasteAfterFinalTalkingSeq;
		AO.LoadNewLevel("Briberio");
	}

}
