/*
 * Broadcasts global lights-on, lights-off and flicker signals through static events; the enabled
 * component exposes itself as Instance so callers can raise them.
 */
using UnityEngine;

public class RoomLightFlickerControl : MonoBehaviour {

	private static RoomLightFlickerControl instance = null;
	public static RoomLightFlickerControl Instance{
		get{return instance;}
	}
	
	public delegate void LightingEvent();
	public static event LightingEvent AllLightsOn;
	public static event LightingEvent AllLightsOff;
	public static event LightingEvent AllLightsFlicker;
	
	void OnEnable(){
		instance = this;
	}
	
	void OnDisable(){
		instance = null;
	}
	
	/// <summary>
	/// Each raise checks for null because invoking an event with no subscribers would throw.
	/// </summary>
	public void AllLightingOn(){
		if( AllLightsOn != null){
			AllLightsOn();
		}
	}
	
	public void AllLightingOff(){
		if(AllLightsOff != null){
			AllLightsOff();
		}
	}
	
	public void AllLightingFlicker(){
		if(AllLightsFlicker != null){
			AllLightsFlicker();
		}
	}
}
