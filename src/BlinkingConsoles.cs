using UnityEngine;
using System.Collections;

/// <summary>
/// Blinking consoles.
/// </summary>
public class BlinkingConsoles : MonoBehaviour 
{
	private SpriteTranslator sprite;
	public bool triggered = false;

	
	
	/// <summary>
	/// Blinking starts on Start; setting triggered to false ends the loop at its next check.
	/// </summary>
	private void Start(){
		triggered= true;
		sprite = GetComponent<SpriteTranslator>();
		StartCoroutine("blink");

	}

	/// <summary>
	/// These are the consoles that blink n the 228/Briberio/Galago Control rooms
	/// </summary>
	/// <returns>The blink.</returns>
	public IEnumerator blink() 
	{		
		while( triggered )
		{
			// Wait for brief period, then start blinking
			yield return new WaitForSeconds(Random.Range(1,4));		
			
			sprite.enabled = true;
			
			if(!triggered) 
				break;
			
			yield return new WaitForSeconds(Random.Range(1,4));		
			
			sprite.enabled = false;
			
			if(!triggered) 
				break;		
		}
	}	
}
