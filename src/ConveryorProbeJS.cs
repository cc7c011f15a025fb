/*
 * Plays a fuel drip particle effect, with a sound only in one scene state, and keeps an intheWay
 * flag that every instance shares.
 */
using UnityEngine;

public class ConveryorProbeJS : MonoBehaviour
{
	private ParticleSystem fuelDrip;

	
	/// <summary>
	/// Static, so it is set and read class-wide; Start clears it only when no save was loaded, so a
	/// restored value survives.
	/// </summary>
	public static bool intheWay = false;
	
	void Start(){
	
		fuelDrip = GameObject.Find("FuelDrip").particleSystem;
		
		if(SaveSystemV1.Instance.saveLoaded == false){
			intheWay = false;
		}
	}
	
	void InTheWaySet(){
		
		intheWay = true;
	}
	
	void NotInTheWay(){
		
		intheWay = false;
	}
	
	public void DripFuel()
	{	
		fuelDrip.Play();
		
		PlayDripSound();
		
	}
	
	void PlayDripSound()
	{
		if (SceneStatesController.Instance.GetState() == "RoomsEnterDoor1")
		{
			AO.PlayAudioClip("Sounds/UFO Internal/FuelRefill", 0.07f);

		}
	}
}
