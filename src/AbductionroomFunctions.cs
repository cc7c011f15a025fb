/*
 * Runs the abduction-room dialogue. alienspeak1 plays the aliens' lines and Bik's replies in turn
 * with 4 s pauses, then re-enables the two answer labels and sets the UnderStandText scene state.
 * alienspeak2 plays the other exchange, restores Bik's inventory saved by the States object, sets
 * the Briberio story state and loads that level. toggleUnderstandText shows or hides both answer
 * labels together, and menusOff closes the inventory, but only while the GameManager's iMode is
 * true. The understand script starts either coroutine on this component, which it finds on the
 * control center.
 */
using UnityEngine;
using System.Collections;

public class AbductionroomFunctions : MonoBehaviour 
{

	/// <summary>
	/// Also reached by name: lightfunctionsAftercamp sends "menusOff" to the control center object.
	/// </summary>
	void menusOff()
	{
		if(AO.controlcenter.GetComponent<GameManager>().iMode==true)
		{
			AO.inventory.ForceOffNoMenuOut();
		}
	}
	
	
	public  IEnumerator alienspeak1()
	{
		InteractionDialogue.activeFnName = "alienspeak1";
		// The answer labels are hidden first, so neither can be clicked while the lines play.
		toggleUnderstandText(false);
		menusOff();
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Alien2", "alienspk1"));
		// The wait icon is set again after every speech event, so it is on between lines until the
		// final step turns it off.
		AO.MouseWaitIcon(true);
		
		yield return new WaitForSeconds(4.0f);
		// Alien1's follow AI is switched on partway through, so it starts moving during the
		// exchange.
		GameObject.Find("Alien1").GetComponent<AIFollowNew>().enabled=true;
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Alien2", "alienspk2"));
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(4.0f);
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Bik", "bikidu"));
		AO.MouseWaitIcon(true);
		// The walk call does not yield, so the next lines keep playing while Alien1 moves.
		AO.Instance.NPCWalkToPointNoYield(new Vector3(802, 2, -134), "Alien1");
		yield return new WaitForSeconds(4.0f);
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Bik", "bikidntu"));
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(4.0f);
		
		
		// The orange beam is stopped just before the last alien line.
		GameObject.Find("beamorange").GetComponent<ParticleSystem>().Stop();
		yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Alien2", "alienen"));
		AO.MouseWaitIcon(false);
		// Turning the labels on also puts the cursor in pointer mode; the UnderStandText state
		// then repeats this when implemented.
		toggleUnderstandText(true);
		SceneStatesController.Instance.SetState("UnderStandText");
	}
	
	
	public  void toggleUnderstandText(bool on)
	{
		GameObject und = GameObject.Find("Iunderstand");
		GameObject donotund = GameObject.Find("Idonotunderstand");
		if(on)
		{
			und.GetComponent<SpriteFontTranslator>().enabled=true;
			und.collider.enabled=true;
			donotund.GetComponent<SpriteFontTranslator>().enabled=true;
			donotund.collider.enabled=true;

			AO.cursor.CursorPointerMode(true);
		}
		else
		{
			und.GetComponent<SpriteFontTranslator>().enabled=false;
			und.collider.enabled=false;
			donotund.GetComponent<SpriteFontTranslator>().enabled=false;
			donotund.collider.enabled=false;
		}
	}
	
	
	/// <summary>
	/// Runs the "understand" branch. The screen and music fade over 14 s, and the 15 s wait lets
	/// both finish before Bik's saved inventory is restored and Briberio loads.
	/// </summary>
	public  IEnumerator alienspeak2()
	{
		InteractionDialogue.activeFnName = "alienspeak1";
		menusOff();
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(InteractionDialogue.Instance.Speak("Bik", "bikiu"));
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(5.0f);
		yield return StartCoroutine(InteractionDialogue.Instance.Speak("Alien1", "vg"));
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(InteractionDialogue.Instance.Speak("Alien2", "tb"));
		AO.MouseWaitIcon(true);
		GameObject.Find("beamorange").GetComponent<ParticleSystem>().Stop();
		AO.Instance.FadeOut(14.0f);
		AO.Instance.FadeOutBackgroundMusic(14.0f);
		yield return new WaitForSeconds(15.0f);
		// BikPreviousInv was copied in State_AbductionRoomInteractive_AllStates.Start before the
		// inventory was cleared; here it is written back under "Bik" and then loaded as the
		// current inventory.
		Inventory.SetInventory(GameObject.Find("States").GetComponent<State_AbductionRoomInteractive_AllStates>().BikPreviousInv, "Bik");
		Inventory.Instance.loadCurrentPlayerInventory();
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.TalkTatenenAfterFire;
		AO.LoadNewLevel("Briberio");
	}
}
