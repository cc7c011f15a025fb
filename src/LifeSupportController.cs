/*
 * Life-support panel that receives button messages. TurnOn and TurnOff play the panel animation
 * forward or backward, toggle its collider, and set the GameManager overlay and narration flags.
 * The gravity handlers close the panel and then start a sequence, but only if the floating state
 * differs from the requested one. The vent handlers start their sequences directly.
 */
using UnityEngine;
using System.Collections;

public class LifeSupportController : MonoBehaviour {
	
    public IEnumerator TurnOff()
    {
		AO.MouseWaitIcon(true);
		animation["NavsystemOnOffSize1"].speed = -1;
		// Starting at the clip's end with speed -1 plays it backward. The collider is disabled
		// only after the full clip length has passed.
		animation["NavsystemOnOffSize1"].time = animation["NavsystemOnOffSize1"].length;
		animation.Play("NavsystemOnOffSize1");
		yield return new WaitForSeconds (animation["NavsystemOnOffSize1"].length);
		collider.enabled = false;
		GameManager.Instance.overlayEnabled = false;
		AO.controlcenter.GetComponent<GameManager>().narrationMode = false;
		AO.MouseWaitIcon(false);
	}
    
    public IEnumerator TurnOn()
    {
		AO.MouseWaitIcon(true);
		// These flags are set before the animation here, while TurnOff clears them after its
		// animation, so they cover the whole time the panel is open or animating.
		GameManager.Instance.overlayEnabled = true;
		AO.controlcenter.GetComponent<GameManager>().narrationMode = true;
		animation["NavsystemOnOffSize1"].speed = 1;
		animation["NavsystemOnOffSize1"].time = 0;
		animation.Play("NavsystemOnOffSize1");
		yield return new WaitForSeconds (animation["NavsystemOnOffSize1"].length);
		collider.enabled = true;
		AO.MouseWaitIcon(false);
		AO.cursor.CursorPointerMode(true);
	}
	
	IEnumerator GravityOff()
	{
		// GravityOff acts only while not floating and GravityOn only while floating. Otherwise
		// nothing happens and the panel stays open.
		if (!ObjectstatesBriberio.Instance.floating)
		{
			yield return StartCoroutine(TurnOff());
			SequenceController.Instance.StartSequence("GravityOff");
		}
	}
	
	IEnumerator GravityOn()
	{
		if (ObjectstatesBriberio.Instance.floating)	
		{
			yield return StartCoroutine(TurnOff());
			SequenceController.Instance.StartSequence("GravityOn");
		}
	}
	
	void VentOxUpperLev()
	{
		SequenceController.Instance.StartSequence("VentOxyUpper");
	}
	
	void VentOxLowerLev()
	{
		SequenceController.Instance.StartSequence("VentOxyLowerLev");
	}
}   	
