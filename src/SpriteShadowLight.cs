/*
 * Stores a light's intensity and shadow falloff distance, and lists itself in SpriteShadowMaster
 * while enabled.
 */
using UnityEngine;

public  class SpriteShadowLight : MonoBehaviour {
	
	public float intensity = 2000;
	
	public float shadowFalloffDistance = 1000;
	
	
	void OnEnable()
	{
		SpriteShadowMaster.Instance.AddLight(this);
	}
	
	void OnDisable()
	{
		SpriteShadowMaster.Instance.RemoveLight(this);
	}
}
