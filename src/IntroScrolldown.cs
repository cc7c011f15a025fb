/*
 * Plays the opening camera pan with a caption and waits for the main logo animation to stop. On
 * sequence end it switches the scene state, waits for loading and saves outside demo mode; in demo
 * mode the end-of-demo sequence follows.
 */
using UnityEngine;
using System.Collections;

public class IntroScrolldown : DefaultEventSequence {
	
	private IEnumerator Intro()
	{
		
		float camBot = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 0, AO.camera2d.nearClipPlane)).z;
		float camTop = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 1f,AO.camera2d.nearClipPlane)).z;
		// Half the visible depth is added to -185 so the view's lower edge lands near z -185; a
		// visible depth of 100 gives a target z of -135.
		float camZposInCamp = -185 + ((camTop - camBot)/2);
		
		// The 30-second eased move runs on its own while the coroutine continues.
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("time", 30, "easetype", iTween.EaseType.easeOutSine, "position",new Vector3(724, 387.89f, camZposInCamp)));
		AO.Instance.fadingText.StartFadingText("Planet Earth", 4f, 2f, TextButtonBase.HorzAlignment.Left, TextButtonBase.VertAlignment.Bottom, 15f, 15f);
		Animation mainLogo = GameObject.Find("MainLogo").animation;
		yield return new WaitForSeconds(5f);
		
		
		
		if(!GlobalVariablesHolder.demoMode)
		{
			FastForward.Instance.Align();
		}
		
		
		// Polled each frame so the intro does not finish until the logo animation stops.
		while(mainLogo.isPlaying)
		{
			yield return 0;
		}
		
	}
	
	
	public override IEnumerator SequenceEnd ()
	{
		AO.controlcenter.GetComponent<SceneStatesController>().SetState("CampSiteNoIntro");
		
		
		// The save waits until the new scene state has finished loading.
		while(SceneStatesController.stateLoading)
		{
			
			yield return 0;
		}
		
		if (!GlobalVariablesHolder.demoMode) {
			yield return StartCoroutine(SaveSystemV1.Instance.continueSave("Camp"));
		}
		
	}
	


	public override void AfterExit ()
	{
		if(GlobalVariablesHolder.demoMode)
		{
			
			
			AO.TurnOnTriggerCollider("BlockInterEndDemo");
			SequenceController.Instance.StartSequence("EndDemoCamp");
			
			
		}
		
	}
	
	
	
}
