/*
 * Forwards an input press here to HidingControl.CancelHide found on AO.player.
 */
using UnityEngine;

public class CancelHide : MonoBehaviour {
	
	private HidingControl hidingCon;
	
	void Start(){
		
		hidingCon = AO.player.GetComponent<HidingControl>();
	}
	
	void OnInputDown(){
		
		hidingCon.CancelHide();
	}
}
