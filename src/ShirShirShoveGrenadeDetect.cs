/*
 * Sets the static clearToShove flag while Ammut is inside this trigger and tints the "ThrustText"
 * to match.
 */
using UnityEngine;

public class ShirShirShoveGrenadeDetect : MonoBehaviour {

	public static bool clearToShove = false; 
	SpriteFontTranslator button; 

	public Color changeTextColor; 
	public Color normalColor; 
	// Use this for initialization
	void Start () {
		button = GameObject.Find("ThrustText").GetComponent<SpriteFontTranslator>(); 
		button.color = normalColor; 

		// After a loaded save the flag keeps its value; otherwise it starts false.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			clearToShove = false; 
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.name == "Ammut")
		{
			clearToShove = true; 
			button.color = changeTextColor; 
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.name == "Ammut")
		{
			clearToShove = false; 
			button.color = normalColor; 
		}
	}
}
