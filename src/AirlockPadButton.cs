/*
 * Each pad button sends the seventh character of its object name as the digit, so "Button7" sends
 * '7'.
 */
using UnityEngine;

public class AirlockPadButton : MonoBehaviour {

	private AirlockPad airLockPad;
	
	// Use this for initialization
	void Start () {
		airLockPad=GameObject.Find("AirlockPADCloseUp").GetComponent<AirlockPad>();
	}
	
	void OnInputDown(){
		StartCoroutine(airLockPad.AddNumber(name[6]));
	}
	
	void OnInputUp(){
		
	}
	
	void OnInputEnter(){
		
	}
	
	void OnInputExit(){

	}

}
