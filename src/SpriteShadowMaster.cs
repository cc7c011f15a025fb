/*
 * Scene-wide registry of shadow lights and casters, reached through Instance, which Awake sets and
 * OnDisable clears. Lights add and remove themselves, while casters are only ever added. Destroyed
 * casters therefore stay listed and compare equal to null, which DisableLights and ReenableLights
 * skip.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteShadowMaster : MonoBehaviour {

	
	List<SpriteShadowLight> lights = new List<SpriteShadowLight>();
	
	
	List<SpriteShadowCaster> shadowCasters = new List<SpriteShadowCaster>();
	
	
	// Singleton pattern
	static SpriteShadowMaster instance = null;

	public static SpriteShadowMaster Instance
	{
		get{
			return instance;
		}
	}
	void OnDisable()
	{
		instance = null;
	}

	void Awake()
	{
		
		instance = this;
	}
	
	
	/// <summary>
	/// Returns the live list rather than a copy, and CreateShadows iterates it directly.
	/// </summary>
	public List<SpriteShadowLight> GetLights()
	{
		return lights;
	}
	
	public void AddShadowCaster(SpriteShadowCaster caster)
	{
		if(!shadowCasters.Contains(caster))
		{
			shadowCasters.Add(caster);
		}
	}
	
	public void AddLight(SpriteShadowLight light)
	{
		if(!lights.Contains(light))
		{
			lights.Add(light);
		}
	}
	
	public void RemoveLight(SpriteShadowLight light)
	{
		lights.Remove(light);
	}
	
	
	public void DisableLights(){
		
		foreach(SpriteShadowCaster shadow in shadowCasters){
			if(shadow == null) continue;
			shadow.TurnOffShadows();
		}
	}
	
	public void ReenableLights(){
		
		foreach(SpriteShadowCaster shadow in shadowCasters){
			if(shadow == null) continue;
			shadow.ResumeShadows();
		}
	}
}
