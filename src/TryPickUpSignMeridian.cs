/*
 * Event sequence that fades the "Merd" sprite in and out. Its position is stored at preload, so
 * fadeoutmerd can warp it back there once its 1-second fade ends. The end step fades Merd in again
 * after a frame.
 */
using UnityEngine;
using System.Collections;

public class TryPickUpSignMeridian : DefaultEventSequence {

	Vector3 merdOrigPos;

	public override void SequencePreload ()
	{
		merdOrigPos = GameObject.Find("Merd").transform.position;
	}
	
	IEnumerator fadeoutmerdimmidiate()
	{
		AO.Instance.FadeOutSprite("Merd",0f); 

		yield return null; 
	}

	IEnumerator fadeinmerd()
	{
		AO.Instance.FadeInSprite("Merd", 1f, 1f); 
		yield return new WaitForSeconds(1f); 
	}
	
	IEnumerator fadeoutmerd()
	{
		AO.Instance.FadeOutSprite("Merd",1f); 
		yield return new WaitForSeconds(1f); 
		AO.WarpMoveGlobal("Merd",merdOrigPos); 
	}
	
	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
		AO.Instance.FadeInSprite("Merd",1f, 0f); 
	}
}
