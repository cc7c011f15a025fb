/*
 * A button that, when pressed, plays an optional sound and sends MessageToSend to its controller.
 * The controller defaults to the parent object.
 */
using UnityEngine;

public class LifeSupportButton : MonoBehaviour {

	public GameObject ControllerObject;
	public string MessageToSend;
	public string audioClip;

	void Start ()
	{
		if (ControllerObject == null)
		{
			ControllerObject = transform.parent.gameObject;
		}
	}
	
	void OnInputDown ()
	{
		if (audioClip != null)
		{
			AO.PlayAudioClip(audioClip);
		}
		ControllerObject.SendMessage(MessageToSend);
	}
}
