/*
 * On an input press, starts the exterior ship controller's fire coroutine.
 */
using UnityEngine;

public class firebutton : MonoBehaviour 
{
	ThirdPersonBriberioController controller;
	void Start()
	{
		controller = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
	}
	
	void OnInputDown() 
	{ 
	    // The coroutine runs on this button, so disabling or destroying the button stops it.
	    StartCoroutine(controller.fire());
	}
}
