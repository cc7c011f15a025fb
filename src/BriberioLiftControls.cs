/*
 * Text buttons on a lift panel. Each button is an exSpriteFont whose color shows hover and which
 * floor is selected. The static activeLiftButton, shared by all instances, holds the selected
 * button's name. "Upper Floor" and "Exit Ship" each find the other in Start, so a click can
 * recolor both. "CloseLiftControls" plays the panel animation backwards and shrinks the panel to
 * zero scale. Exit Ship is selected only when checkStates finds that the game state allows
 * leaving.
 */
using UnityEngine;
using System.Collections;

public class BriberioLiftControls : MonoBehaviour {

	exSpriteFont spFont;
	Color32 regularColor;
	Color32 hoverColor;
	Color32 activeColor;
	
	/// <summary>
	/// Compared against each button GameObject's name to decide which one is drawn as active.
	/// </summary>
	public static string activeLiftButton = "Upper Floor";
	
	BriberioLiftControls otherButton;
	ComputerSystem computersystem;

    void Start ()
    {
		computersystem = GameObject.Find("NavBak").GetComponent<ComputerSystem>();
		spFont = GetComponent<exSpriteFont>();
		
		regularColor = new Color32(255,255,255,255);
		// Hover and active use the same green, so an active button shows no change on hover.
		hoverColor = new Color32(76,221,111,255);
		activeColor = new Color32(76,221,111,255);
		
		SetActiveColor();
		
		// Only these two names get a partner. CloseLiftControls leaves otherButton null, and the
		// recolor at the end of OnInputDown skips that name.
		if(name == "Exit Ship")
		{
			otherButton = GameObject.Find("Upper Floor").GetComponent<BriberioLiftControls>();
		}
		else if(name == "Upper Floor")
		{
			otherButton = GameObject.Find("Exit Ship").GetComponent<BriberioLiftControls>();	
		}

		// Without a loaded save the selection resets to Upper Floor. With a loaded save, the
		// existing static value is kept.
		if (!SaveSystemV1.Instance.saveLoaded)
		{
			activeLiftButton = "Upper Floor";
		}
    }
	
	void OnInputEnter () 
	{
        spFont.topColor = hoverColor;
        spFont.botColor = hoverColor;
    }
    
	void OnInputExit () 
	{
        SetActiveColor();
    }
    
	IEnumerator OnInputDown () 
	{
		AO.Instance.NarrationMode(true);
		if(name == activeLiftButton)
		{
			activeLiftButton = name;
		}
		
		switch(name)
		{
			case "Upper Floor": 
				activeLiftButton = name;
				computersystem.blip2play();
				break;

			case "Exit Ship": 
				// Started without yielding, so the recolor at the end runs immediately, using the
				// selection as it was before checkStates decides.
				StartCoroutine(checkStates());
				break;
				
			case "CloseLiftControls": 
				AO.MouseWaitIcon(true);
				computersystem.blip2play();
				// Playing from the clip's end at speed -1 runs the open animation in reverse,
				// closing the panel. Because the speed's magnitude is 1, the wait below equals the
				// clip length.
				transform.parent.gameObject.animation["NavsystemOnOffSize1"].speed = -1;
				transform.parent.gameObject.animation["NavsystemOnOffSize1"].time = transform.parent.gameObject.animation["NavsystemOnOffSize1"].length;
				transform.parent.gameObject.animation.Play("NavsystemOnOffSize1");
				yield return new WaitForSeconds (transform.parent.gameObject.animation["NavsystemOnOffSize1"].length);
				AO.MouseWaitIcon(false);
				// Zero scale hides the panel while the object stays in the scene.
				transform.parent.transform.localScale = Vector3.zero;
				AO.Instance.NarrationMode(false);
				break;
		}
		if(name != "CloseLiftControls")
		{
			otherButton.SetActiveColor();
			SetActiveColor();
		}
    }
	
	void OnInputUp () 
	{
    }
	
	void SetActiveColor () 
	{
		if(name == activeLiftButton)
		{
			spFont.topColor = activeColor;
        	spFont.botColor = activeColor;
		}
		else 
		{
			spFont.topColor = regularColor;
        	spFont.botColor = regularColor;
		}
    }
	
	/// <summary>
	/// Runs the same close sequence as CloseLiftControls for callers outside input handling,
	/// without touching the wait cursor.
	/// </summary>
	public IEnumerator DisableControlsFromSequence()
	{
		computersystem.blip2play();
		transform.parent.gameObject.animation["NavsystemOnOffSize1"].speed = -1;
		transform.parent.gameObject.animation["NavsystemOnOffSize1"].time = transform.parent.gameObject.animation["NavsystemOnOffSize1"].length;
		transform.parent.gameObject.animation.Play("NavsystemOnOffSize1");
		yield return new WaitForSeconds (transform.parent.gameObject.animation["NavsystemOnOffSize1"].length);
		transform.parent.transform.localScale = Vector3.zero;
		AO.Instance.NarrationMode(false);
	}
	
	IEnumerator checkStates()
	{
		InteractionDialogue.activeFnName = "ExitmouseHand";
		AO.MouseWaitIcon(true);
		// Only AfterDocking, with weaponsLockerEmpty at 2 and all three ready flags set, selects
		// Exit Ship and sets the elevator's destination. Every other state plays dialogue or
		// starts a sequence instead.
		switch (GlobalVariablesHolder.Instance.CurrentLateroursState)
		{
			case GlobalVariablesHolder.BriberioState.AfterDocking:
				if (ObjectstatesBriberio.Instance.weaponsLockerEmpty == 2 && 
				    ObjectstatesBriberio.Instance.readyaddParts &&
				    ObjectstatesBriberio.Instance.readyaddWeapons &&
				    ObjectstatesBriberio.Instance.readyaddEscape) 
				{
					activeLiftButton = name;
					Elevator.loadLevelName = "UfoInternal";
					computersystem.blip2play();
				} 
				else 
				{
					yield return StartCoroutine (InteractionDialogue.Instance.Speak("Ammut", "notReady"));
				}
				break;
			case GlobalVariablesHolder.BriberioState.Default:
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "NoExit"));
				break;
			case GlobalVariablesHolder.BriberioState.MeetingMercs:
				SequenceController.Instance.StartSequence("BikLeaveShip");
				break;
			case GlobalVariablesHolder.BriberioState.MeetingMercsPart2:
				SequenceController.Instance.StartSequence("NoReasonToLeaveShip");
				break;
			default:
				SequenceController.Instance.StartSequence("NoReasonToLeaveShip");
				break;
		}
		// Reached after every branch, including after the yielded dialogue has finished.
		AO.MouseWaitIcon(false);
	}	
}
