using UnityEngine;
using System.Collections;

/// <summary>
/// Event where the player walks behind the box and, unless already caught, hides from the guard.
/// </summary>
public class HideBehindBox: DefaultEventSequence {
	
	IEnumerator hide()
	{ 
		// Walking is briefly enabled so the scripted walk to the box can move the character.
		AO.Instance.EnablePlayerCharacterWalking();
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-3154, 142)));
		yield return null;
		AO.Instance.Face("Bik",AO.FacingDir.Left);
		
		//won't be able to reach here if Guard House1 sees you, event going on, so pass	
		if (HounsGuardOnStayCheck.failed == false){
			ObjectstatesBriberio.Instance.bikIsHidingTorcherRoom = true;
			
			//anchor the zoomed in text to the bottom right of the screen
			
			GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Align();
			
			//disable the click to move functionality temporarily
			AO.Instance.DisablePlayerCharacterWalking();
		
			//This desired location is based on the picture hounsBoxHiding.jpeg
			Vector2 newcampos = new Vector2(CameraZoom.getLeftXPos(-3465),Camera.main.transform.position.z);
			
			//Turn off triggers for houn's detector, since Bik will be hiding from view,
			AO.TurnOffTriggerCollider("HounsBox");
			
			//turn of the detector so player doesn't get caught if the camera starts to move
			AO.TurnOffTriggerCollider("PeekTouchBlocker,HounsBox,PeekAtTorcherAreaDoor");
			
			//end the text you use to instruct the player to stop peaking
			AO.EndZoomedObject("StopPeekingText");
			
			//allow the game to be saved, so the player won't be sent back to the save location after getting caught
			SaveSystemV1.Instance.SetAllowSaving(true);
						
			yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(newcampos,2.0f));
		}else{
			GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Hide();
		}
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
