/*
 * Handles clicks on a twisted wire pair, highlighted by the same (3,3) parent offset as a single
 * wire. Every release, with no active check, asks WireWatcher2d to untwist the pair named by the
 * parent. TurnOff and TurnOn toggle the collider.
 */
using UnityEngine;

public class WirePairCollision2d : MonoBehaviour {
	
	void TurnOff(){
		gameObject.GetComponent<BoxCollider>().enabled=false;
	}
	
	void TurnOn(){
		gameObject.GetComponent<BoxCollider>().enabled=true;
	}
	
	void SetActive(){
		Transform parent=gameObject.transform.parent;
		parent.GetComponent<SpriteTranslator>().offset=new Vector2(3,3);
	}
	
	void SetDeactive(){
		gameObject.transform.parent.GetComponent<SpriteTranslator>().offset=Vector2.zero;
	}
	
	void OnInputDown(){
		if(GlobalVariablesHolder.currentPlatform!=GlobalVariablesHolder.Platform.Mobile){
			SetActive();
		}
	}
	
	void OnInputUp(){
		WireWatcher2d.Instance.TurnOffWirePair(gameObject.transform.parent.name);
		SetDeactive();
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
