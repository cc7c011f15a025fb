/*
 * Returns to the main menu scene, starting a music fade first if a background music instance
 * exists.
 */
using UnityEngine;
using System.Collections;

public class QuitGame : DefaultEventSequence {




	private IEnumerator quit()
	{
		yield return null;
		
		if(BackgroundMusic.Instance != null)
		{
			// Not awaited, so the scene load begins in the same frame.
			StartCoroutine(BackgroundMusic.Instance.FadeOutChangeGlobalMusic(.1f));
		}
		
		Application.LoadLevel("Bik_MainMenu");
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	
	
	
}
