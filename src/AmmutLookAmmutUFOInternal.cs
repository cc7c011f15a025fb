/*
 * Starts a follow-up look sequence chosen from where Ammut stands when this sequence exits.
 * AfterExit tests the player's position against z and x bands in order, and the first band that
 * matches wins. In some rooms the choice also depends on the brainwashed alien's x or on the
 * showdown state. The chosen name is appended to "AmmutLookAmmut_" and started.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class AmmutLookAmmutUFOInternal : DefaultEventSequence {
	
	IEnumerator decide(){
		yield return null;

	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit(){
		Vector3 amPos = AO.player.transform.position;
		
		// This stays empty if no band matches. For example, x 1500 with z 1000 fails every test
		// and starts "AmmutLookAmmut_".
		string newState = string.Empty;
		
		if(amPos.z < 541f){
			newState = "FirstRoom";
		}
		else if(amPos.z < 909f){
			newState = "Hallways";
		}
		else if(amPos.x < 389f && amPos.z < 1491f){
			newState = "FuelingStation";
		}
		else if(amPos.x < 389f && amPos.z > 1491f){
			if(GameObject.Find("BrainWashedAlien").transform.position.x < 389f){
				newState = "WorkshopWithDenusian";
			}
			else{
				newState = "WorkshopWithOUTDenusian";
			}
		}
		else if(amPos.x < 1102f && amPos.x > 625f){
			// This test is the reverse of the workshop's: here the alien counts as present when
			// its x is above 389.
			if(GameObject.Find("BrainWashedAlien").transform.position.x > 389f){
				newState = "PowerRoomWithDenusian";
			}
			else{
				newState = "PowerRoomWithOUTDenusian";
			}
		}
		else if(amPos.x > 1957f){
			if(SceneStatesController.currentState == "AmmutShowDown"){
				if(GameObject.Find("GrumpyRobot") != null){
					if(GameObject.Find("GrumpyRobot").GetComponent<SpriteTranslator>().enabled){
						// Object state 2 picks the threatened variant, and any other value counts
						// as bluffed.
						if(AO.GetObjectState("GrumpyRobot") == 2){
							newState = "BackAtGrumpyRobotRoomThreatened";
						}
						else{
							newState = "BackAtGrumpyRobotRoomBluffed";
						}
					}
					else{
						newState = "Ahh";
					}
				}
				else{
					newState = "Ahh";
				}
			}
			else{
				newState = "GrumpyRobotRoom";
			}
		}
		
		SequenceController.Instance.StartSequence("AmmutLookAmmut_" + newState);
	}
}
