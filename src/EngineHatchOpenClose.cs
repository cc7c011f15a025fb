/*
 * Toggles the engine hatch between its open and close spots, playing the hatch sound and showing
 * the wait icon while it moves. The open state is read through a static instance that is set only
 * while the component is enabled; CookSandwich reads it.
 */
using UnityEngine;
using System.Collections;


public class EngineHatchOpenClose : DefaultEventSequence {	
	
	private bool open;
	
	// Simple static singleton property
    private static EngineHatchOpenClose instance = null;
    public static EngineHatchOpenClose Instance { get { return instance; } }
    void OnEnable() { instance = this; }
    void OnDisable() { instance = null; }	
	
	public bool doorOpen{
		get{return open;}
	}
	
	private IEnumerator Decide(){
		
		AO.MouseWaitIcon(true);
		
		GameObject hatch=GameObject.Find ("EngineHatch");
		 
		AO.PlayAudioClip("Sounds/EngineHatchBriberioOpenClose");
		
		if(!open){
			yield return StartCoroutine(AO.Instance.MoveObjTowards(hatch.transform, GameObject.Find ("EngineHatchOpenSpot").transform.position, 10f));
			// The flag flips only after the move completes.
			open=true;
		} else {
			yield return StartCoroutine(AO.Instance.MoveObjTowards(hatch.transform, GameObject.Find ("EngineHatchCloseSpot").transform.position, 10f));
			open=false;
		}
		
		 
		
		AO.MouseWaitIcon(false);

	}
	
}
