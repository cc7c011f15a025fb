/*
 * Tints the player sprite blue and back. After the sequence exits, it blocks saving for three
 * seconds and then, unless the guard was knocked out, starts "ThugLeavesBasement".
 */
using UnityEngine;
using System.Collections;

public class EatFood : DefaultEventSequence
{
	IEnumerator turnblue()
	{
		yield return null;
		
		AO.player.GetComponent<SpriteTranslator>().
			ChangeSpriteColorOverTime( new Color32( 0, 223, 255, 255 ), 1f );
		
		// This wait matches the 1-second color change, so the coroutine ends only once the tint
		// has finished.
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator regularcolor()
	{
		AO.player.GetComponent<SpriteTranslator>().ResetColor( 1f );
		
		// Waits 1.5 s, which is half a second longer than the 1-second color reset.
		yield return new WaitForSeconds(1.5f);	
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	public override void AfterExit()
	{
		StartCoroutine( waitbeforeleaving() );	
	}
	
	IEnumerator waitbeforeleaving()
	{
		//This coroutine is what allows save points to be unlocked
		SaveSystemV1.Instance.SetAllowSaving( false );
		
		yield return new WaitForSeconds(3f);
		
		SaveSystemV1.Instance.SetAllowSaving( true );
		if( ObjectstatesSETCityOne.Instance.guardKnockedOut == false )
			SequenceController.Instance.StartSequence("ThugLeavesBasement");
	}
}
