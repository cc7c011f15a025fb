/*
 * Event sequence that plays a hologram beam chain across three mirrors. Beam 1 always plays, then
 * mirror Mirror3 is checked, then Mirror and then Mirror2. Each mirror whose sprite and horizontal
 * flip face the right way plays the next beam through reflect. The chain stops at the first mirror
 * that is out of line, and success is set only when all three line up. AfterExit then starts
 * ScareThug or stops the beams again.
 */
using UnityEngine;

public class TurnOnHoloRays : DefaultEventSequence 
{
	/// <summary>
	/// If the chain stops before Mirror2 is checked, this keeps its earlier value, which is false
	/// on a new instance.
	/// </summary>
	public bool success = false;
 
	public System.Collections.IEnumerator turnonrays()
	{
		yield return null;
		
		// The sound is skipped while a save is being loaded, but the beams still update.
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			AO.PlayAudioClip("Sounds/SETCityOne/turnonholorays");
		}
		
		ParticleSystem holo1 = GameObject.Find("HolgramRay1").particleSystem;
		ParticleSystem holo2 = GameObject.Find("HolgramRay2").particleSystem;
		ParticleSystem holo3 = GameObject.Find("HolgramRay3").particleSystem;
		ParticleSystem holo4 = GameObject.Find("HolgramRay4").particleSystem;
		
		
		// Clears any earlier reflected beams, so only beam 1 shows until each mirror is evaluated
		// again.
		holo2.Stop();
		holo3.Stop();
		holo4.Stop();
		
		SpriteTranslator mirror3 = GameObject.Find("Mirror3").GetComponent<SpriteTranslator>();
		SpriteTranslator mirror2 = GameObject.Find("Mirror2").GetComponent<SpriteTranslator>();
		SpriteTranslator mirror1 = GameObject.Find("Mirror").GetComponent<SpriteTranslator>();
		
		bool mirror1reflecting = false;
		bool mirror3reflecting = false;
		
		holo1.Play();
		
		yield return new WaitForSeconds(2f);
			
		// A Mirror3 x above 10317 (10389 - 72) ends the chain with only beam 1 playing.
		if(mirror3.transform.position.x > (10389 - 72))
		{
			yield break;
		}
		
		// Only Mirror_Right with scale.x of -1 counts as passing the beam on. The other sprites
		// handled in the switch below still draw beam 2 or 3, but the chain then stops at the
		// check after the switch.
		if(mirror3.CurrentSpriteName == "Mirror_Right")
		{
			if(mirror3.scale.x == -1f)
			{
				mirror3reflecting = true;

			}
		}
		
		switch(mirror3.CurrentSpriteName)
		{
			case "Mirror_Right":
				if(mirror3.scale.x == -1f)
				{
						// Started on AO.Instance, so the coroutine's lifetime is tied to that
						// behaviour; this sequence still waits for it to finish.
						yield return AO.Instance.StartCoroutine(reflect(holo2, mirror3, 2f));
				}

				break;
			case "Mirror_Back":
			{
				yield return AO.Instance.StartCoroutine(reflect(holo2, mirror3, 2f));
				break;
			}
			case "Mirror_BackRight":
			{
				yield return AO.Instance.StartCoroutine(reflect(holo2, mirror3, 2f));
				break;
			}
			case "Mirror_Front":
			{
				yield return AO.Instance.StartCoroutine(reflect(holo3, mirror3, 2f));
				break;
			}	
			case "Mirror_FrontRight":
			{
				yield return AO.Instance.StartCoroutine(reflect(holo3, mirror3, 2f));
				break;
			}
			default:
			break;
			
		}
		
		
		if(!mirror3reflecting)
		{
			yield break;
		}

		// Mirror continues the chain only as Mirror_BackRight with scale.x of 1. Mirror_Right with
		// scale.x of 1 still draws beam 3, but the chain stops there.
		if(mirror1.CurrentSpriteName == "Mirror_BackRight")
		{
			if(mirror1.scale.x == 1f)
			{
				mirror1reflecting = true;

			}
		}
		
		switch(mirror1.CurrentSpriteName)
		{
			case "Mirror_Right":
				if(mirror1.scale.x == 1f)
				{
					yield return AO.Instance.StartCoroutine(reflect(holo3, mirror1, 2f));
				}

				break;
			case "Mirror_BackRight":
			{
				if(mirror1.scale.x == 1f)
				{
					yield return AO.Instance.StartCoroutine(reflect(holo3, mirror1, 2f));

				}
				
				break;
			}
			default:
			{
				break;
			}
			
		}
		
		
		if(!mirror1reflecting)
		{
			yield break;
		}
		
		
		
		// Success requires Mirror2 to be Mirror_Right with scale.x of -1. Mirror_Front and
		// Mirror_FrontRight still draw beam 4 but leave success false.
		if(mirror2.CurrentSpriteName == "Mirror_Right")
		{
			if(mirror2.scale.x == -1f)
			{
				success = true;
			}
			else
			{
				success = false;
			}
		}
		else
		{
			success = false;
		}
		
		switch(mirror2.CurrentSpriteName)
		{
			case "Mirror_Front":
			{
				yield return AO.Instance.StartCoroutine(reflect(holo4, mirror2, 2f));
				break;
			}
			case "Mirror_FrontRight":
			{
				yield return AO.Instance.StartCoroutine(reflect(holo4, mirror2, 2f));
				break;
			}
			case "Mirror_Right":
			{
				if(mirror2.scale.x == -1f)
				{
					yield return AO.Instance.StartCoroutine(reflect(holo4, mirror2, 2f));
							
				}  
				
				break;
			}
			default:
			{
				break;
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Aims a beam by rotating it about y to match the mirror's sprite and horizontal flip, plays
	/// it, then waits the given time. For example, Mirror_Right with scale.x -1 gives 269.213, and
	/// with scale.x 1 gives -269.213. A sprite not listed leaves the angle at 0.
	/// </summary>
	public static System.Collections.IEnumerator reflect(ParticleSystem holobeam, SpriteTranslator mirrorReflectingFrom, float waitTimeAfterPlay)
	{
		float backAngle = 0f;
		float frontAngle = 180f;
		float leftAngle = 269.213f;
		float rightAngle = -269.213f;
		float bottomLefAngle =  -126.9f;
		float bottomRightAngle = 126.9f;
		float topLeftAngle = -70f;
		float topRightAngle = 70;
		float angle = 0f;
		
			switch(mirrorReflectingFrom.CurrentSpriteName)
			{
				case "Mirror_Back":
				{
					angle = backAngle;
					break;
				}
				case "Mirror_BackRight":
				{
					if(mirrorReflectingFrom.scale.x == 1f)
					{
						angle = topRightAngle;
					}
					else
					{
						angle = topLeftAngle;
					}
					break;
				}
				case "Mirror_Front":
				{
					angle = frontAngle;
					break;
				}
				case "Mirror_FrontRight":
				{
					
					if(mirrorReflectingFrom.scale.x == 1f)
					{
						angle = bottomRightAngle;
					}
					else
					{
						angle = bottomLefAngle;
					}
					break;
				}
				case "Mirror_Right":
				{
					if(mirrorReflectingFrom.scale.x == 1f)
					{
						angle = rightAngle;
					}
					else
					{
						angle = leftAngle;
					}
					break;
				}
				default:
				break;
			}
			
		
		 holobeam.transform.localEulerAngles = new Vector3(0f, angle, 0f);
		 
		 holobeam.Play();
		
		yield return new WaitForSeconds(waitTimeAfterPlay);
	}
	
	/// <summary>
	/// Stops all four beams, except beam 1 while the Hologram's SpriteTranslator is enabled.
	/// </summary>
	public void StopReflecting()
	{
		ParticleSystem[] beams = new ParticleSystem[4];
		
		beams[0] = GameObject.Find("HolgramRay1").particleSystem;
		beams[1] = GameObject.Find("HolgramRay2").particleSystem;
		beams[2] = GameObject.Find("HolgramRay3").particleSystem;
		beams[3] = GameObject.Find("HolgramRay4").particleSystem;
		
		foreach(ParticleSystem temp in beams)
		{
			bool stopIt = true;
			
			if(temp.name == "HolgramRay1")
			{
				if(GameObject.Find("Hologram").GetComponent<SpriteTranslator>().enabled)
				{
					stopIt = false;
				}
			}
			if(stopIt)
			{
				temp.Stop();
			}
		}
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()
	{
		// Without success, the beams left on by turnonrays are stopped.
		if(success)
		{
			SequenceController.Instance.StartSequence("ScareThug");	
		}
		else
		{
			StopReflecting();
			
		}
		
	}
}
