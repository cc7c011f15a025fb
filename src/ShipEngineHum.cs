/*
 * Each physics step maps acceleration from the range lowNegativeSpeed to highPositiveSpeed onto
 * pitch 0.5 to 1. For example, range -10 to 20 with acceleration 5 gives 0.75.
 */
using UnityEngine;

public class ShipEngineHum : MonoBehaviour 
{
	private AudioSource aud;
	private StearShip stearShip;
	
	private void Start ()
	{
		aud = audio;
		stearShip = GetComponent<StearShip>();
	}
	
	private void FixedUpdate ()
	{
		float pitchCalc = (stearShip.GetAcceleration() - stearShip.lowNegativeSpeed) / (stearShip.highPositiveSpeed - stearShip.lowNegativeSpeed) * 0.5f + 0.5f;
		
		aud.pitch = pitchCalc;
	}
}
