/*
 * Handles clicks on one wire. Pressing (desktop) or entering (mobile) nudges the parent sprite by
 * (3,3) and marks the wire active. Releasing while active passes the parent's name to
 * WireWatcher2d.SetActiveWire and removes the nudge. TurnOff and TurnOn toggle the collider when
 * the watcher hides or restores this wire.
 */
using UnityEngine;

public class WireCollision2d : MonoBehaviour {

	private bool active=false;
	
	void TurnOff(){
		gameObject.GetComponent<BoxCollider>().enabled=false;
	}
	
	void TurnOn(){
		gameObject.GetComponent<BoxCollider>().enabled=true;
	}
	
	void SetActive(){
		active=true;
		Transform parent=gameObject.transform.parent;
		parent.GetComponent<SpriteTranslator>().offset=new Vector2(3,3);
	}
	
	void SetDeactive(){
		gameObject.transform.parent.GetComponent<SpriteTranslator>().offset=Vector2.zero;
		active=false;
	}
	
	void OnInputDown(){
		if(GlobalVariablesHolder.currentPlatform!=GlobalVariablesHolder.Platform.Mobile){
			SetActive();
		}
	}
	
	void OnInputUp(){
		if(active){
			WireWatcher2d.Instance.SetActiveWire(gameObject.transform.parent.name);
			SetDeactive();
		}
	}
	
	
	void OnInputEnter(){
		if(GlobalVariablesHolder.currentPlatform==GlobalVariablesHolder.Platform.Mobile){
			SetActive();
		}
	}
	
	void OnInputExit(){
		SetDeactive();
	}
}
