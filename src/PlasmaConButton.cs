/*
 * One button of the plasma console. It tracks whether the parent PlasmaConControl's sweeping arrow
 * is over it and lights its label yellow while it is. On a press it either reports a hit to the
 * control or plays a negative sound; the button named PlasmaConButton5 instead asks the control to
 * finish the level.
 */
using UnityEngine;
using System.Collections;

public class PlasmaConButton : MonoBehaviour {

	private PlasmaConControl control;
	private SpriteFontTranslator indLight;

	// Use this for initialization
	void Start () {
		control = transform.parent.GetComponent<PlasmaConControl>();
		indLight = transform.Find("label").GetComponent<SpriteFontTranslator>();
	}

	void OnTriggerEnter(Collider col)
	{
			if(col.name == "IndicatorArrows")
			{
				control.SetCurrentButtonArrow(transform);
				indLight.color = Color.yellow;
			}
	}

	void OnTriggerStay(Collider col)
	{
			if(col.name == "IndicatorArrows")
			{
				control.SetCurrentButtonArrow(transform);
				indLight.color = Color.yellow;
			}
	}

	void OnTriggerExit(Collider col)
	{
			if(col.name == "IndicatorArrows")
			{
				indLight.color = Color.white;
				control.SetCurrentButtonArrow(null);
			}
	}

	//button press
	void OnInputDown()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default)
		{
			Push();
		}
	}

	void OnInputEnter()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			Push();
		}
	}

	void Push()
	{		
		if(name == "PlasmaConButton5")
		{
			control.PushMainButton();
		}
		else
		{
			if(control.GetCurrentButtonArrow() == transform)
			{
				// The collider stays off until ResetColor runs 0.2 s later, and it is left off
				// once the control marks the level done.
				collider.enabled = false;
				control.SuccessButtonPush(indLight);
				StartCoroutine(ResetColor());
			}
			else
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonNegative");
			}
		}	

	}

	IEnumerator ResetColor()
	{
		yield return new WaitForSeconds(0.2f);
		if(!(control.mainButtonsForLevelgood))
		{
			indLight.color = Color.white; 
			collider.enabled = true;
		}
	}
}
