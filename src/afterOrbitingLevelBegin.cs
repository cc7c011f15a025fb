/*
 * Event sequence whose load and SequenceEnd steps only wait a frame. AfterExit calls
 * MouseWaitIcon(true), sets the Briberio state to UFOComesToBaste before calling
 * LoadNewLevel("Briberio").
 */
using UnityEngine;
using System.Collections;

public class afterOrbitingLevelBegin : DefaultEventSequence{
	
	// Use this for initialization
	public afterOrbitingLevelBegin(){

	}

	IEnumerator load(){
		yield return null;

	}
	override public IEnumerator SequenceEnd(){
		yield return null;
	}

	override public void AfterExit(){
		AO.MouseWaitIcon(true);
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.UFOComesToBaste);
		AO.LoadNewLevel("Briberio");
	}

}
