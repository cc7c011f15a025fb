/*
 * Event sequence that stops the rain from stopRainDirect. It halts the rain particles, fades the
 * audio out over 1 second and then stops it. It also clears the shared raining flag and stops the
 * fog.
 */
using UnityEngine;

public class StopRain : DefaultEventSequence 
{
	private ParticleSystem Clouds;
 
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
	}	
	 
	
	/// <summary>
	/// Waits one frame before running the stop sequence.
	/// </summary>
	System.Collections.IEnumerator stoprain()
	{
		yield return null;
		
		yield return StartCoroutine(stopRainDirect());
	}
	
	public System.Collections.IEnumerator stopRainDirect()
	{
		GameObject rain = GameObject.Find("Rain");
		
		rain.particleSystem.Stop();
		
		// Cancels any fade-in from StartRain so it cannot fight the fade-out below.
		iTween.Stop(rain);
		
		yield return null;
		
		iTween.AudioTo(rain, 0, 1f, 1f);
		
		// Waits for the 1-second volume fade to finish before the audio source is stopped.
		yield return new WaitForSeconds(1f);
		
		rain.audio.Stop();
		ObjectstatesSETCityOne.Instance.raining = false;
		
		if(Clouds == null)
		{
			Clouds = GameObject.Find("SETFog").particleSystem;
		}
		
		Clouds.Stop();
	}
	
}
