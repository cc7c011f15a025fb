/*
 * Event sequence that fades Xalf out over 2 seconds, warps him to (-90, 3269) and turns him to the
 * top. It then puts Merd at (-55, 0.2, 3324) and fades Xalf back in.
 */
using UnityEngine;
using System.Collections;

public class XalfAngered : DefaultEventSequence {


	IEnumerator xalfentermeridian()
	{
		
		AO.Instance.FadeOutSprite("Xalf", 2f); 
		yield return new WaitForSeconds(2f); 
		AO.WarpMoveGlobalAICharacter("Xalf", new Vector2(-90f,3269f)); 
		yield return null; 
		AO.Instance.Face("Xalf", AO.FacingDir.Top); 
		AO.WarpMoveGlobal("Merd", new Vector3(-55f,.2f,3324f)); 
		AO.Instance.FadeInSprite("Xalf",1f,1f); 

	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
