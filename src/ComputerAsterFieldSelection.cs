/*
 * Chooses a course-setting inner sequence by red alert level. At 4 or more it marks the level for
 * exit. After exit it fades both music tracks and the screen over 3 s, then waits 6 s before
 * setting the UFOAsteroidApproach state.
 */
using UnityEngine;
using System.Collections;


public class ComputerAsterFieldSelection : DefaultEventSequence {	
	
	private bool exitLevel;
	
	private IEnumerator Decide(){
		
		// Example: redalert 3 gives the negative sequence; 4 gives the positive one and ends the
		// level.
		if(ObjectstatesBriberio.Instance.redalert<4){
			
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("asteroidSetCourseNegative"));
			
		} else {
			
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("asteroidSetCoursePos"));
			
			exitLevel = true;
			
		}
		
	}
	
	public override void AfterExit() {
		if(exitLevel){
			AO.MouseWaitIcon(true);
			BackgroundMusic.Instance.FadeOutBackgroundMusic(3f);
			BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(3f);
			AO.Instance.FadeOut(3f);
			StartCoroutine(EndLevel());
		}
	}
	
	private IEnumerator EndLevel(){
		yield return new WaitForSeconds(6f);
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.UFOAsteroidApproach);
	}
}
