/*
 * Starts the "ShoveGrenade" sequence when pressed while Ammut stands in the shove zone. Mobile
 * reacts to input enter and the default platform to input down, so each platform fires once.
 */
using UnityEngine;

public class ShirShirShoveGrenadeButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnInputEnter()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			if(ShirShirShoveGrenadeDetect.clearToShove)
			{
				SequenceController.Instance.StartSequence("ShoveGrenade"); 
			}
		}
	}

	void OnInputDown()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default)
		{
			if(ShirShirShoveGrenadeDetect.clearToShove)
			{
				SequenceController.Instance.StartSequence("ShoveGrenade"); 
			}
		}
	}
}
