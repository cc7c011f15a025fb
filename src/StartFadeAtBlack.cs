/*
 * Shows this object's sprite opaque from Awake. Unless a save was loaded, it waits until scene
 * state loading and the adventure framework are done, pauses 0.5 seconds, then starts a 2.5 second
 * FadeIn.
 */
using UnityEngine;
using System.Collections;

public class StartFadeAtBlack : MonoBehaviour {

	public bool startFade=true;
	
	// Use this for initialization
	void Awake () {
		SpriteTranslator _ST = GetComponent<SpriteTranslator>();
		_ST.color = new Color32(255,255,255,255);
		_ST.enabled = true;
	}
	
	
	IEnumerator Start() {
		yield return null;
		
		// The one-frame wait above lets saveLoaded be set before this check; a loaded save starts
		// no FadeIn here.
		if(SaveSystemV1.Instance.saveLoaded)
		{
			yield break;
		}
		while(SceneStatesController.stateLoading ||  !LoadAdventureFramework.adventureFrameWorkLoaded)
		{
			yield return null;
		}	
		yield return new WaitForSeconds(0.5f);
		
		AO.Instance.FadeIn(2.5f);

	}
}
