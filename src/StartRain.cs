/*
 * Event sequence that turns the rain on once it exits, by starting startrainDirect from AfterExit.
 * The shared ObjectstatesSETCityOne.raining flag guards the work, so starting rain while it is
 * already raining only waits a frame.
 */
using UnityEngine;

public class StartRain : DefaultEventSequence 
{
	private ParticleSystem Clouds;
                                                                
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
		StartCoroutine(startrainDirect());
	}	
	 
	
	System.Collections.IEnumerator startrain()
	{
		yield return null;
	}
	
	/// <summary>
	/// Volume starts at 0 and is tweened up, so the rain sound fades in rather than cutting in.
	/// </summary>
	public System.Collections.IEnumerator startrainDirect()
	{
		if(!ObjectstatesSETCityOne.Instance.raining)
		{
			GameObject rain = GameObject.Find("Rain");

			rain.particleSystem.Play();
			
			rain.audio.Play();
			rain.audio.volume = 0f;
			// Clears any running tween on the rain object, such as a fade-out started by StopRain,
			// before a new fade begins.
			iTween.Stop(rain);
			
			yield return null;
	
			// Fades the rain audio to volume 1, pitch 1, over 2 seconds.
			iTween.AudioTo(rain, 1f, 1f, 2f);	
			
			ObjectstatesSETCityOne.Instance.raining = true;
	
			// The fog particle system is looked up once and cached in Clouds for later calls on
			// this instance.
			if(Clouds == null)
			{
				Clouds = GameObject.Find("SETFog").particleSystem;
			}
			
			Clouds.Play();
		}
		else
		{
			yield return null;
		}
		

	}
	
}
