using UnityEngine;
using System.Collections;

public class RotateMirror : DefaultEventSequence
{
	public RotateMirror()
	{
	}
	
	string[] spriteNames = new string[]{"Mirror_Front", "Mirror_FrontRight", "Mirror_Right", "Mirror_BackRight", "Mirror_Back"};
	
	IEnumerator rotate()
	{
		yield return null;
		
		AO.PlayAudioClip("Sounds/shortblip");
		
		SpriteTranslator sp = InteractionDialogue.activeObject.GetComponent<SpriteTranslator>();
		string currentSprite = sp.CurrentSpriteName;
		int currentIndex = 0;
		
		// A sprite name that is not in the list leaves the index at 0.
		for( int i = 0; i < spriteNames.Length; i++ )
		{
			if( currentSprite == spriteNames[i] )
			{
				currentIndex = i;
			}
		}
		
		bool flipped = false;
		
		if( sp.scale.x == -1 )
			flipped = true;
		
		// For example, at "Mirror_Back" (index 4) while unflipped, the next step is index 3 with
		// scale -1. At index 0 while flipped, the next step is index 1 with scale 1. The views
		// therefore loop through eight positions.
		if( !flipped )
		{
			if( currentIndex < (spriteNames.Length - 1) )
			{
				currentIndex += 1;
			}
			else
			{
				currentIndex -= 1;
				
				flipped = true;
				
				sp.scale = new Vector2( -1, 1 );
			}
		}
		else
		{
			if( currentIndex > 0 )
			{
				currentIndex -= 1;
			}
			else
			{
				currentIndex += 1;
				
				flipped = false;
				
				sp.scale = new Vector2( 1, 1 );
			}
		}
		
		AO.ChangeSprite( InteractionDialogue.activeObject, spriteNames[currentIndex] );
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}

	public override void AfterExit ()
	{
	}
}
